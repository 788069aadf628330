using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;
using CysaNor.Util;
using Xunit;

namespace CysaNor.Tests.Net
{
    /// <summary>
    /// WebRequestUtil and CommodityUtilOld against an HTTP server of the test's own on 127.0.0.1,
    /// and NetUtil's local address.
    /// </summary>
    public class HttpTests : IDisposable
    {
        private readonly LoopbackHttpServer server = new LoopbackHttpServer();

        static HttpTests()
        {
        }

        public void Dispose()
        {
            server.Dispose();
        }

        [Fact]
        public void PostSendsTheKeyValuesAsAForm()
        {
            server.Answer = r => "ok";
            WebRequestUtil lRequest = new WebRequestUtil(server.Url + "post");
            lRequest.AddItem("name", "José & Maria");
            lRequest.AddItem("code", "a+b", false);

            Assert.Equal("ok", lRequest.HttpPost());
            LoopbackHttpServer.Request lReceived = server.Requests.Single();
            Assert.Equal("POST", lReceived.Method);
            Assert.Equal("application/x-www-form-urlencoded", lReceived.ContentType);
            Assert.Equal("name=Jos%c3%a9+%26+Maria&code=a+b", lReceived.Body);
        }

        [Fact]
        public void DownloadWritesTheWholeFile()
        {
            byte[] lContent = Enumerable.Range(0, 10000).Select(i => (byte)(i * 7)).ToArray();
            server.AnswerBytes = r => lContent;
            string lFile = Path.Combine(Path.GetTempPath(), "net-download-" + Guid.NewGuid().ToString("N") + ".bin");
            WebRequestUtil lRequest = new WebRequestUtil(server.Url + "file");
            lRequest.AddItem("id", "9");
            try
            {
                lRequest.HttpFileDownload(lFile);
                Assert.Equal(lContent, File.ReadAllBytes(lFile));
                Assert.Equal("/file?id=9", server.Requests.Single().PathAndQuery);
            }
            finally
            {
                File.Delete(lFile);
            }
        }

        [Fact]
        public void RecordingServiceCallsParseTheirAnswers()
        {
            server.Answer = r =>
            {
                switch (r.Query["cOper"])
                {
                    case CommodityOperConst.OperRetornaIdGravaoCurso: return "numStatus=0&IDGravacao=42";
                    case CommodityOperConst.OperRecuperacaoAudio: return "numStatus=0&strPath=%2Frec%2F42.wav";
                    case CommodityOperConst.OperAquisicaoCaminhoAudio: return "numStatus=3";
                    default: return "updated";
                }
            };
            CommodityUtilOld lService = new CommodityUtilOld(server.Url + "rec");

            Assert.Equal(42L, lService.GetCurrentRecordId("2001"));
            Assert.Equal("/rec/42.wav", lService.GetAudioUrl("42"));
            Assert.Equal("3", lService.GetAudioPatch("42"));
            Assert.Equal("updated", lService.UpdateRecord("42", "", "Ana Souza", null, "", "11999990000", ""));

            Assert.Equal("/rec?cOper=10&strRamal=2001", server.Requests[0].PathAndQuery);
            NameValueCollection lUpdate = server.Requests[3].Query;
            Assert.Equal(new[] { "cOper", "IDGravacao", "strNomeAgente", "strFone" }, lUpdate.AllKeys);
            Assert.Equal("Ana Souza", lUpdate["strNomeAgente"]);
        }

        [Fact]
        public void LocalHostIsAnAddressOfThisMachine()
        {
            string lAddress = NetUtil.GetLocalHost();

            Assert.Equal(AddressFamily.InterNetwork, IPAddress.Parse(lAddress).AddressFamily);
            TcpListener lListener = new TcpListener(IPAddress.Parse(lAddress), 0);
            lListener.Start();
            lListener.Stop();
        }

        [Fact]
        public void AnswerWithoutTheRecordIdFails()
        {
            server.Answer = r => "numStatus=5";
            Assert.Throws<FormatException>(() => new CommodityUtilOld(server.Url + "rec").GetCurrentRecordId(null));
            Assert.Equal("/rec?cOper=10", server.Requests.Single().PathAndQuery);
        }

        [Fact]
        public void AnErrorStatusFailsTheRequest()
        {
            server.Status = 404;
            WebException lEx = Assert.Throws<WebException>(() => new WebRequestUtil(server.Url + "missing").HttpGet());
            Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)lEx.Response).StatusCode);
        }
    }

    /// <summary>
    /// An HttpListener on a free port of 127.0.0.1 that keeps each request and answers with Answer
    /// (text) or AnswerBytes, and with Status.
    /// </summary>
    internal sealed class LoopbackHttpServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Thread thread;

        public LoopbackHttpServer()
        {
            TcpListener lProbe = new TcpListener(IPAddress.Loopback, 0);
            lProbe.Start();
            int lPort = ((IPEndPoint)lProbe.LocalEndpoint).Port;
            lProbe.Stop();
            Url = "http://127.0.0.1:" + lPort + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        public string Url { get; private set; }
        public int Status { get; set; } = 200;
        public Func<Request, string> Answer { get; set; } = r => string.Empty;
        public Func<Request, byte[]> AnswerBytes { get; set; }
        public List<Request> Requests { get; } = new List<Request>();

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext lContext;
                try
                {
                    lContext = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                Request lRequest = new Request
                {
                    Method = lContext.Request.HttpMethod,
                    ContentType = lContext.Request.ContentType,
                    PathAndQuery = lContext.Request.Url.PathAndQuery,
                    Query = HttpUtility.ParseQueryString(lContext.Request.Url.Query, Encoding.UTF8),
                    Body = new StreamReader(lContext.Request.InputStream, Encoding.UTF8).ReadToEnd()
                };
                lock (Requests)
                {
                    Requests.Add(lRequest);
                }
                byte[] lAnswer = AnswerBytes != null ? AnswerBytes(lRequest) : Encoding.UTF8.GetBytes(Answer(lRequest));
                lContext.Response.StatusCode = Status;
                lContext.Response.ContentLength64 = lAnswer.Length;
                lContext.Response.OutputStream.Write(lAnswer, 0, lAnswer.Length);
                lContext.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }

        /// <summary>What the server received.</summary>
        public class Request
        {
            public string Method;
            public string ContentType;
            public string PathAndQuery;
            public NameValueCollection Query;
            public string Body;
        }
    }
}
