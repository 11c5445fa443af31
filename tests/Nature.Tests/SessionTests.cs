/*
 * Tests NatureSessionManager: sessions looked up by token share one store per token and survive
 * parallel writers. Inside an ASP.NET request, GetSession() follows the oauth token kept in the
 * request's session, or else wraps that session itself. Request builds a minimal HttpContext with
 * an in-process session, and the tests set HttpContext.Current and clear it in finally so that
 * later tests run outside a request.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Web;
using System.Web.SessionState;
using Nature.Common;
using Xunit;

namespace Nature.Tests
{
    public class SessionTests
    {
        [Fact]
        public void Sessions_with_one_token_share_data_and_other_tokens_do_not()
        {
            NatureSession first = NatureSessionManager.GetSession("token-a");
            NatureSession other = NatureSessionManager.GetSession("token-b");
            first["user"] = "张三";
            other["user"] = "李四";

            // Fetching again by token must return the stored data, so sessions persist across
            // GetSession calls.
            Assert.Equal("张三", NatureSessionManager.GetSession("token-a")["user"]);
            Assert.Equal("李四", NatureSessionManager.GetSession("token-b")["user"]);
            Assert.Null(first["missing"]);
        }

        [Fact]
        public void Requests_with_one_token_write_to_its_session_at_the_same_time()
        {
            string token = "token-" + Guid.NewGuid();
            // Eight threads each write 5000 distinct keys into one token's session; every thread's
            // last value, 4999, must be present, which fails if concurrent writes are lost.
            Parallel.For(0, 8, thread =>
            {
                NatureSession session = NatureSessionManager.GetSession(token);
                for (int i = 0; i < 5000; i++)
                {
                    session[thread + "-" + i] = i;
                }
            });

            NatureSession all = NatureSessionManager.GetSession(token);
            for (int thread = 0; thread < 8; thread++)
            {
                Assert.Equal(4999, all[thread + "-4999"]);
            }
        }

        [Fact]
        public void GetSession_in_a_request_uses_the_oauth_token_held_by_its_session()
        {
            HttpContext context = Request();
            context.Session["oauth"] = "token-request";
            HttpContext.Current = context;
            try
            {
                NatureSessionManager.GetSession()["score"] = 90;
            }
            finally
            {
                HttpContext.Current = null;
            }

            // The value written through the request is read back by token, outside any request.
            Assert.Equal(90, NatureSessionManager.GetSession("token-request")["score"]);
        }

        [Fact]
        public void GetSession_in_a_request_without_a_token_uses_its_session()
        {
            HttpContext context = Request();
            HttpContext.Current = context;
            try
            {
                NatureSession session = NatureSessionManager.GetSession();
                session["score"] = 80;
                // The integer index reaches the first item, so 85 replaces the 80 stored under
                // score in the ASP.NET session.
                session[0] = 85;

                Assert.Equal(85, session[0]);
                Assert.Equal(85, context.Session["score"]);
            }
            finally
            {
                HttpContext.Current = null;
            }
        }

        private static HttpContext Request()
        {
            HttpContext context = new HttpContext(new HttpRequest("", "http://localhost/exam.aspx", ""), new HttpResponse(TextWriter.Null));
            // Arguments: id sid, a 20-minute timeout, a new session, cookie mode, in-process
            // storage and not read-only.
            HttpSessionStateContainer session = new HttpSessionStateContainer("sid", new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false);
            SessionStateUtility.AddHttpSessionStateToContext(context, session);
            return context;
        }
    }
}
