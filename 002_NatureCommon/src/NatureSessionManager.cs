/*
 * Builds session objects for the current request. GetToken looks for an "oauth" value first in the
 * posted form and then in ASP.NET session state, returning null when neither has one. Both
 * GetSession overloads return a NatureCacheSession, which falls back to base session storage when
 * the token is null or empty.
 */
using System;
using System.Web;

namespace Nature.Common
{
    public class NatureSessionManager
    {      
        /// <summary>
        /// 取得Session的类型。按照Session项目网站配置的类型，生成对应的实例。
        /// </summary> 
        public static NatureSession GetSession()
        {       
            /* Session多种实现方式统一为函数GetSession。 */
            string sToken = GetToken();

            if (string.IsNullOrEmpty(sToken))
            {
                if (HttpContext.Current != null && HttpContext.Current.Session != null)
                {
                    int iUserID = Convert.ToInt32(HttpContext.Current.Session["LoginUserID"]);
                }
            }

            // A null or empty token still gives a NatureCacheSession, whose indexers then defer to
            // the base class.
            return new NatureCacheSession(sToken);
        }
        public static NatureSession GetSession(string token)
        {
            return new NatureCacheSession(token);
        }

        private static string GetToken()
        {
            string token;
            
            // Checking the form first means a posted token takes priority over the session one.
            token = HttpContext.Current != null ? HttpContext.Current.Request.Form["oauth"] : null;
            
            if (!string.IsNullOrEmpty(token)) return token;
           
            // Without a request context or session state, an error is logged and null returned.
            if (HttpContext.Current != null && HttpContext.Current.Session != null)
            {
                return HttpContext.Current.Session["oauth"] as string;
            }
            else
            {
                Logger.Log(Logger.LEVEL._ERROR, "NatureSessionManager.GetToken", "没有token，使用Session模式。");
                return null;
            }
        }
    }
}
