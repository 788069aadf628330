/*
 * Calls a remote recording service over HTTP GET through WebRequestUtil. Each method builds a new
 * request to the URL given at construction, picks the operation with a cOper code from
 * CommodityOperConst and adds only non-empty parameters. Replies are read as '&'-separated
 * name=value text through GetProperty. MustUseProxy starts true and is copied into each new
 * request, so it must be set before the call it should affect.
 */
using System;
using System.Web;

namespace CysaNor.Util
{
    public class CommodityUtilOld
    {
        private string url;
        private bool mustUseProxy;
        public CommodityUtilOld(string pUrl)
        {
            this.url = pUrl;
            mustUseProxy = true;
        }
        public bool MustUseProxy
        {
            set { mustUseProxy = value; }
            get { return mustUseProxy; }
        }

        /// <summary>
        /// Returns IDGravacao from the reply; if that name is absent, GetProperty gives an empty
        /// string and Convert.ToInt64 throws FormatException.
        /// </summary>
        public long GetCurrentRecordId(string pRamal)
        {
            WebRequestUtil lWebRequest = new WebRequestUtil(url);
            lWebRequest.MustUseProxy = mustUseProxy;
            lWebRequest.QtSecondsTimeOut = 30;
            lWebRequest.AddItem("cOper", CommodityOperConst.OperRetornaIdGravaoCurso);
            if(!string.IsNullOrEmpty(pRamal)) lWebRequest.AddItem("strRamal", pRamal);
            string lJsonResult = lWebRequest.HttpGet();
            return Convert.ToInt64(GetProperty(lJsonResult, "IDGravacao"));
        }

        /// <summary>
        /// Sends whichever record fields are non-empty and returns the raw reply unparsed; unlike
        /// GetCurrentRecordId and GetAudioUrl, it leaves QtSecondsTimeOut as WebRequestUtil sets
        /// it.
        /// </summary>
        public string UpdateRecord(string pIdGravacao, string pRamal, string pNomeAgente, string pCodAgente ,string pNomeCliente, string pNuPhone, string pCPF)
        {

            WebRequestUtil webRequest = new WebRequestUtil(url);
            webRequest.MustUseProxy = mustUseProxy;
            webRequest.AddItem("cOper", CommodityOperConst.OperAtualizaDadosGravacao);
            if(!string.IsNullOrEmpty(pIdGravacao)) webRequest.AddItem("IDGravacao", pIdGravacao);
            if(!string.IsNullOrEmpty(pRamal)) webRequest.AddItem("strRamal", pRamal);
            if(!string.IsNullOrEmpty(pNomeAgente)) webRequest.AddItem("strNomeAgente", pNomeAgente);
            if(!string.IsNullOrEmpty(pCodAgente)) webRequest.AddItem("strNumAgente", pCodAgente);
            if(!string.IsNullOrEmpty(pNomeCliente)) webRequest.AddItem("strNomeCliente", pNomeCliente);
            if(!string.IsNullOrEmpty(pNuPhone)) webRequest.AddItem("strFone", pNuPhone);
            if(!string.IsNullOrEmpty(pCPF)) webRequest.AddItem("strCPF", pCPF);
            return webRequest.HttpGet();
        }

        public string GetAudioUrl(string pIdGravacao)
        {
            WebRequestUtil webRequest = new WebRequestUtil(url);
            webRequest.MustUseProxy = mustUseProxy;
            webRequest.QtSecondsTimeOut = 30;
            webRequest.AddItem("cOper", CommodityOperConst.OperRecuperacaoAudio);
            if(!string.IsNullOrEmpty(pIdGravacao))webRequest.AddItem("IDGravacao", pIdGravacao);
            string result = webRequest.HttpGet();
            // Returns strPath when numStatus is "0" and otherwise the numStatus text itself, so
            // callers tell a path from a status by its content. For example, "numStatus=3" gives
            // "3", and a reply without numStatus gives an empty string.
            return GetProperty(result, "numStatus") == "0" ? GetProperty(result, "strPath") : GetProperty(result, "numStatus");    
        }
        /// <summary>
        /// Handles the reply the same way as GetAudioUrl, but with a different operation code and
        /// no timeout set.
        /// </summary>
        public string GetAudioPatch(string pIdGravacao)
        {
            WebRequestUtil webRequest = new WebRequestUtil(url);
            webRequest.MustUseProxy = mustUseProxy;
            webRequest.AddItem("cOper", CommodityOperConst.OperAquisicaoCaminhoAudio);
            if (!string.IsNullOrEmpty(pIdGravacao))webRequest.AddItem("IDGravacao", pIdGravacao);
            string result = webRequest.HttpGet();
            return GetProperty(result, "numStatus") == "0" ? GetProperty(result, "strPath") : GetProperty(result, "numStatus");    
        }

        /// <summary>
        /// Returns the URL-decoded value after "name=" up to the next '&amp;', or an empty string
        /// when the name is absent. Example: message "numStatus=0&amp;strPath=%2Fa%2Fb.wav" with
        /// "strPath" finds the name at index 12; 12 + 7 + 1 = 20 characters are removed, no '&amp;'
        /// remains, and "%2Fa%2Fb.wav" decodes to "/a/b.wav".
        /// </summary>
        public string GetProperty(string pMessage, string pNmProperty)
        {
            if (pMessage.Contains(pNmProperty))
            {
                string lResult = pMessage;
                // IndexOf takes the first occurrence anywhere in the message, so a name that also
                // appears inside an earlier name or value matches there; the + 1 skips the '='.
                int position = pMessage.IndexOf(pNmProperty) + (pNmProperty.Length + 1);
                lResult = lResult.Remove(0, position);
                int intSize = lResult.Contains("&") ? lResult.IndexOf("&") : lResult.Length;
                lResult = lResult.Substring(0, intSize);
                return HttpUtility.UrlDecode(lResult);
            }
            return string.Empty;
        }
    }
}
