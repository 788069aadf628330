/*
 * Builds a query string one key=value pair at a time and sends it to a fixed base URL. It can send
 * it as a GET, as a form-encoded POST, or as a GET whose response body is saved to a file. Each
 * request method reads the pairs that exist when it is called, so AddItem must come first. GET
 * appends the pairs to the URL with the leading '?', and POST sends them as the body without it.
 * Every request applies the optional timeout and, unless MustUseProxy is turned off, a proxy built
 * from application settings or the system default.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace CysaNor.Util {
    public class WebRequestUtil {
        string url;
        /// <summary>
        /// Grows with each AddItem call and is not cleared here, so later requests from the same
        /// instance resend every earlier pair.
        /// </summary>
        StringBuilder baseRequest;
        /// <summary>
        /// Null leaves HttpWebRequest's own default timeout of 100 seconds in place.
        /// </summary>
        int? qtMillisecondsTimeOut;
        bool mustUseProxy;

        public WebRequestUtil( string pUrl ) {
            url = pUrl;
            baseRequest = new StringBuilder();
            mustUseProxy = true;
            qtMillisecondsTimeOut = null;
        }

        /// <summary>
        /// Segundos em que irá concluir o processamento do request
        /// </summary>
        public int? QtSecondsTimeOut { set { qtMillisecondsTimeOut = value * 1000; } }

        public bool MustUseProxy { get { return mustUseProxy; } set { mustUseProxy = value; } }

        /// <summary>
        /// FileMode.Create replaces any existing file at the path, and the response is copied
        /// through a 4096-byte buffer.
        /// </summary>
        public void HttpFileDownload( string pDeFullPatch ) {
            byte[] buffer = new byte[ 4096 ];
            HttpWebRequest request = null;

            // With AddItem("q", "a b") then AddItem("n", "1"), the URI becomes url + "?q=a+b&n=1".
            Uri httpRequest = new Uri( url + baseRequest );

            // The cast throws InvalidCastException if the URL has a scheme that does not create an
            // HttpWebRequest, such as ftp or file.
            request = (HttpWebRequest)HttpWebRequest.Create( httpRequest );
            request.Method = "GET";

            if( qtMillisecondsTimeOut.HasValue ) request.Timeout = qtMillisecondsTimeOut.Value;
            if( mustUseProxy ) request.Proxy = GetProxy();

            // GetResponse throws a WebException on error status codes, so in that case the local
            // file is never opened.
            using( HttpWebResponse response = (HttpWebResponse)request.GetResponse() ) {
                using( Stream s = response.GetResponseStream() ) {
                    // Create the local file
                    using( FileStream fs = new FileStream( pDeFullPatch, FileMode.Create, FileAccess.Write ) ) {
                        // Loop to read & write to file
                        int rc = -1;
                        // The loop stops when Read returns 0, and that last pass writes nothing.
                        while( rc != 0 ) {
                            rc = s.Read( buffer, 0, buffer.Length );
                            fs.Write( buffer, 0, rc );
                        }
                    }
                }
            }
        }

        public string HttpGet() {
            HttpWebRequest request = null;
            string response = string.Empty;

            Uri httpRequest = new Uri( url + baseRequest );

            request = (HttpWebRequest)HttpWebRequest.Create( httpRequest );
            request.Method = "GET";

            if( qtMillisecondsTimeOut.HasValue ) request.Timeout = qtMillisecondsTimeOut.Value;
            if( mustUseProxy ) request.Proxy = GetProxy();

            using( HttpWebResponse httpResponse = (HttpWebResponse)request.GetResponse() ) {
                using( Stream dataStream = httpResponse.GetResponseStream() ) {
                    // Decodes the body as UTF-8 rather than by the charset the server declares.
                    using( StreamReader reader = new StreamReader( dataStream, Encoding.UTF8 ) ) {
                        response = reader.ReadToEnd();
                    }
                }
            }
            return response;
        }

        public string HttpPost() {
            HttpWebRequest request = null;
            string response = string.Empty;

            // Only the bare URL is used here; the pairs go into the body instead.
            Uri httpRequest = new Uri( url );

            request = (HttpWebRequest)HttpWebRequest.Create( httpRequest );
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            // Set before GetRequestStream, and taken from the same trimmed string as the bytes
            // written below, so the two lengths match; with no items both are 0.
            request.ContentLength = Encoding.UTF8.GetByteCount( baseRequest.ToString().TrimStart( '?' ) );

            if( qtMillisecondsTimeOut.HasValue ) request.Timeout = qtMillisecondsTimeOut.Value;
            if( mustUseProxy ) request.Proxy = GetProxy();

            using( Stream post = request.GetRequestStream() ) {
                UTF8Encoding encoding = new UTF8Encoding();
                // The form body is the query without the "?" that AddItem puts first.
                Byte[] bytes = encoding.GetBytes( baseRequest.ToString().TrimStart( '?' ) );
                post.Write( bytes, 0, bytes.Length );
            }

            using( HttpWebResponse httpResponse = (HttpWebResponse)request.GetResponse() ) {
                using( Stream dataStream = httpResponse.GetResponseStream() ) {
                    using( StreamReader reader = new StreamReader( dataStream, Encoding.UTF8 ) ) {
                        response = reader.ReadToEnd();
                    }
                }
            }
            return response;
        }

        public void AddItem( string pKey, string pDataItem ) {
            AddItem( pKey, pDataItem, true );
        }

        /// <summary>
        /// The first pair gets '?' and each later one '&amp;'. Only the value is URL-encoded, and
        /// only when pMustEncode is true; the key is always appended raw.
        /// </summary>
        public void AddItem( string pKey, string pDataItem, bool pMustEncode ) {
            if( baseRequest.Length == 0 )
                baseRequest.Append( "?" );
            else
                baseRequest.Append( "&" );

            baseRequest.Append( pKey );
            baseRequest.Append( "=" );
            if( pMustEncode )
                baseRequest.Append( HttpUtility.UrlEncode( pDataItem ) );
            else
                baseRequest.Append( pDataItem );
        }

        private WebProxy GetProxy() {
            WebProxy proxy = null;

            // When this setting is true, a proxy is built from the Server, User and Pwd settings,
            // and ToString is called on each value directly, so all three must be present.
            if( ConfigurationManager.AppSettings[ "ProxyByConfig.MustUse" ].ToBool() ) {
                proxy = new WebProxy( ConfigurationManager.AppSettings[ "ProxyByConfig.Server" ].ToString() );
                proxy.Credentials = new NetworkCredential( ConfigurationManager.AppSettings[ "ProxyByConfig.User" ].ToString(), ConfigurationManager.AppSettings[ "ProxyByConfig.Pwd" ].ToString() );
            } else {
                // Otherwise uses the system default proxy with the network credentials of the
                // account running the process.
                proxy = WebProxy.GetDefaultProxy();
                proxy.Credentials = CredentialCache.DefaultNetworkCredentials;
            }
            return proxy;
        }
    }
}
