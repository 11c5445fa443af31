/*
 * Serves a per-instance HttpListener on a free loopback port from a background task. Each reply
 * echoes the method, the X-Exam header and the body, then adds a trailing 中. The body is
 * URL-decoded only when the request names a charset. The tests therefore see what HttpUtil and
 * HttpLocalUtil sent and whether they decode a UTF-8 reply. Dispose closes the listener, which
 * makes the waiting GetContext throw and ends the loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Nature.Client;
using Nature.Common;
using Xunit;

namespace Nature.Tests
{
    /// <summary>
    /// HttpUtil against a small HttpListener on 127.0.0.1 that answers with what it received.
    /// </summary>
    public class HttpUtilTests : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string url;

        public HttpUtilTests()
        {
            // FreePort gives a port number the system just reported free; the listener then binds
            // that port.
            url = "http://127.0.0.1:" + FreePort() + "/";
            listener.Prefixes.Add(url);
            listener.Start();
            Task.Run(() => Serve());
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                // The body is read as UTF-8 text first; only the declared charset decides the
                // URL-decoding that follows.
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                // like a form server, decode the values with the charset the request declares
                string type = context.Request.ContentType ?? "";
                if (type.Contains("charset="))
                {
                    // Decoding happens only with a charset, which is why one expected body is
                    // shown plain (text=a b&中) and another still URL-encoded.
                    body = System.Web.HttpUtility.UrlDecode(body, Encoding.GetEncoding(type.Substring(type.IndexOf("charset=") + 8)));
                }
                // Fields are joined with "|", and a missing header leaves its field empty: a plain
                // GET answers "GET|||中".
                byte[] answer = Encoding.UTF8.GetBytes(context.Request.HttpMethod + "|" + context.Request.Headers["X-Exam"] + "|" + body + "|中");
                // With "?chunked" the reply has no Content-Length, so GetBytes must read a chunked
                // body to the end.
                if (context.Request.Url.Query == "?chunked")
                {
                    context.Response.SendChunked = true;
                }
                else
                {
                    context.Response.ContentLength64 = answer.Length;
                }
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
        }

        internal static int FreePort()
        {
            // Port 0 lets the system choose a free port; the probe is stopped at once so the
            // listener can take it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        [Fact]
        public void Get_sends_the_headers_and_returns_the_body()
        {
            Assert.Equal("GET|1||中", HttpUtil.Get(url, new Dictionary<string, string> { { "X-Exam", "1" } }));
            Assert.Equal("GET|||中", HttpUtil.Get(url));
            Assert.Equal(Encoding.UTF8.GetBytes("GET|||中"), HttpUtil.GetBytes(url));
            Assert.Equal(Encoding.UTF8.GetBytes("GET|||中"), HttpUtil.GetBytes(url + "?chunked"));
        }

        [Fact]
        public void Post_and_Post2_send_a_url_encoded_form()
        {
            Dictionary<string, string> form = new Dictionary<string, string> { { "action", "Save" }, { "text", "a b&中" } };

            Assert.Equal("POST||action=Save&text=a b&中|中", HttpUtil.Post(url, form));
            // Post2 is given the address without its scheme. Its form arrives still encoded, so it
            // sends no charset in the content type.
            Assert.Equal("POST||action=Save&text=" + System.Web.HttpUtility.UrlEncode("a b&中") + "|中", HttpUtil.Post2(url.Replace("http://", ""), form));
        }

        [Fact]
        public void The_client_posts_forms_in_UTF8_and_sends_the_headers()
        {
            Dictionary<string, string> form = new Dictionary<string, string> { { "text", "考试" } };

            // HttpLocalUtil.Post declares a charset, so the server decodes 考试; Post2 sends none
            // but does send the extra header.
            Assert.Equal("POST||text=考试|中", HttpLocalUtil.Post(url, form));
            Assert.Equal("POST|1|text=" + System.Web.HttpUtility.UrlEncode("考试") + "|中", HttpLocalUtil.Post2(url, form, new Dictionary<string, string> { { "X-Exam", "1" } }));
        }

        [Fact]
        public void Down_posts_when_given_a_form_and_gets_without_one()
        {
            // A dictionary makes Down POST the form; null makes it GET.
            Assert.Equal("POST||k=v|中", Encoding.UTF8.GetString(HttpUtil.Down(url, new Dictionary<string, string> { { "k", "v" } })));
            Assert.Equal("GET|||中", Encoding.UTF8.GetString(HttpUtil.Down(url, null)));
        }

        [Fact]
        public void An_unreachable_url_throws()
        {
            // A port just released with nothing listening refuses the connection, which the tests
            // expect as a WebException.
            string closed = "http://127.0.0.1:" + FreePort() + "/";

            Assert.Throws<WebException>(() => HttpUtil.Get(closed));
            Assert.Throws<WebException>(() => HttpUtil.Post(closed, new Dictionary<string, string>()));
        }
    }
}
