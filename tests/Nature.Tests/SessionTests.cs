using System.IO;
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

            Assert.Equal("张三", NatureSessionManager.GetSession("token-a")["user"]);
            Assert.Equal("李四", NatureSessionManager.GetSession("token-b")["user"]);
        }

        [Fact]
        public void GetSession_in_a_request_uses_the_oauth_token_held_by_its_session()
        {
            HttpContext context = new HttpContext(new HttpRequest("", "http://localhost/exam.aspx", ""), new HttpResponse(TextWriter.Null));
            HttpSessionStateContainer session = new HttpSessionStateContainer("sid", new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false);
            SessionStateUtility.AddHttpSessionStateToContext(context, session);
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

            Assert.Equal(90, NatureSessionManager.GetSession("token-request")["score"]);
        }
    }
}
