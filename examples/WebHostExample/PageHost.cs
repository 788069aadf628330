using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Hosting;

namespace WebHostExample
{
    /// <summary>
    /// The host's part: an ASP.NET application run in-process (its own AppDomain, no server or
    /// socket). Each call is one HTTP request; the session cookie is kept between calls, like a
    /// browser would.
    /// </summary>
    public class PageHost : MarshalByRefObject
    {
        private string cookie;

        /// <summary>
        /// Prepares the site folder (the pages from this program's "site" folder, and its
        /// assemblies under bin) and starts the ASP.NET application on it.
        /// </summary>
        public static PageHost Start(string pRoot)
        {
            string lBase = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Path.Combine(pRoot, "bin"));
            foreach (string lFile in Directory.GetFiles(Path.Combine(lBase, "site")))
                File.Copy(lFile, Path.Combine(pRoot, Path.GetFileName(lFile)), true);
            foreach (string lFile in Directory.GetFiles(lBase))
                if (lFile.EndsWith(".dll") || lFile.EndsWith(".exe"))
                    File.Copy(lFile, Path.Combine(pRoot, "bin", Path.GetFileName(lFile)), true);
            return (PageHost)ApplicationHost.CreateApplicationHost(typeof(PageHost), "/", Path.GetFullPath(pRoot));
        }

        /// <summary>Keeps the host alive as long as the program holds it.</summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>A GET of the page.</summary>
        public string Get(string pPage)
        {
            return Request(pPage, null);
        }

        /// <summary>
        /// A POST of the page with these form fields (url-encoded here), as a browser sends a
        /// postback.
        /// </summary>
        public string Post(string pPage, IEnumerable<KeyValuePair<string, string>> pFields)
        {
            StringBuilder lBody = new StringBuilder();
            foreach (KeyValuePair<string, string> lField in pFields)
            {
                if (lBody.Length > 0) lBody.Append('&');
                lBody.Append(HttpUtility.UrlEncode(lField.Key)).Append('=').Append(HttpUtility.UrlEncode(lField.Value));
            }
            return Request(pPage, Encoding.UTF8.GetBytes(lBody.ToString()));
        }

        /// <summary>Forgets the session cookie: the next request starts a new session.</summary>
        public void NewSession()
        {
            cookie = null;
        }

        private string Request(string pPage, byte[] pBody)
        {
            StringWriter lOutput = new StringWriter();
            HostRequest lRequest = new HostRequest(pPage, lOutput, pBody, cookie);
            HttpRuntime.ProcessRequest(lRequest);
            if (lRequest.SessionCookie != null) cookie = lRequest.SessionCookie;
            return lOutput.ToString();
        }

        /// <summary>
        /// One request: a GET, or a url-encoded form POST; carries the session cookie and keeps
        /// the one the response sets.
        /// </summary>
        private class HostRequest : SimpleWorkerRequest
        {
            private readonly byte[] body;
            private readonly string cookie;

            public HostRequest(string pPage, TextWriter pOutput, byte[] pBody, string pCookie)
                : base(pPage, string.Empty, pOutput)
            {
                body = pBody;
                cookie = pCookie;
            }

            public string SessionCookie { get; private set; }

            public override string GetHttpVerbName()
            {
                return body == null ? "GET" : "POST";
            }

            public override string GetKnownRequestHeader(int pIndex)
            {
                if (pIndex == HeaderCookie) return cookie;
                if (body != null && pIndex == HeaderContentType) return "application/x-www-form-urlencoded";
                if (body != null && pIndex == HeaderContentLength) return body.Length.ToString();
                return base.GetKnownRequestHeader(pIndex);
            }

            public override byte[] GetPreloadedEntityBody()
            {
                return body;
            }

            public override bool IsEntireEntityBodyIsPreloaded()
            {
                return body != null;
            }

            public override void SendKnownResponseHeader(int pIndex, string pValue)
            {
                if (pIndex == HeaderSetCookie) KeepCookie(pValue);
                base.SendKnownResponseHeader(pIndex, pValue);
            }

            public override void SendUnknownResponseHeader(string pName, string pValue)
            {
                if (string.Equals(pName, "Set-Cookie", StringComparison.OrdinalIgnoreCase)) KeepCookie(pValue);
                base.SendUnknownResponseHeader(pName, pValue);
            }

            private void KeepCookie(string pValue)
            {
                SessionCookie = pValue.Split(';')[0];
            }
        }
    }
}
