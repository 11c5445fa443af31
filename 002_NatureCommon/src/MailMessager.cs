/*
 * Sends an e-mail by posting a form to the mail service URL taken from SysConfiger. The recipient,
 * title and HTML body go into a JSON object, which is passed through Util.EncodeBase64 and sent
 * along with an action, a caller id and a key built from the date. The method returns true only
 * when the reply's "success" attribute equals the boolean true, and returns false on any
 * exception.
 */
using Nature.Common;
using Nature.Common.Json;
using System;
using System.Collections.Generic;

namespace Nature.Common
{
    public class MailMessager
    {
        [Obsolete]
        public static bool Send(string from, string to, string title, string message)
        {
            try
            {
                JsonObject js = new JsonObject();
                js.setAttribute("reciever", to);
                js.setAttribute("title", title);
                js.setAttribute("message", message);
                js.setAttribute("isHtml", true);
                string url = SysConfiger.Mail_Service_Url;

                Dictionary<string, string> dc = new Dictionary<string, string>();
                dc.Add("action", "SendMail");
                // The caller id is the current request URL, or "unknown" outside a web request.
                // The secretKey below is today's yyyyMMdd date, a dash and Util.GetMD5Hash of this
                // id.
                String customernumber = "unknown";
                if (System.Web.HttpContext.Current != null)
                {
                    customernumber = System.Web.HttpContext.Current.Request.Url.ToString();
                }
                dc.Add("customernumber", customernumber);//与数据库一致
                dc.Add("data", Util.EncodeBase64("utf-8", js.ToString()));
                string codesalt = System.DateTime.Now.ToString("yyyyMMdd") + "-" + (Util.GetMD5Hash(customernumber));



                dc.Add("secretKey", codesalt);

                string result = HttpUtil.Post(url, dc);
                System.Console.Write(result);
                JsonObject jsobj = new JsonObject(result);
                // A string "true" in the reply would not match, because Boolean.Equals is true
                // only for a boolean argument.
                if (!true.Equals(jsobj.getAttribute("success")))
                {
                    Logger.Log(Logger.LEVEL._ERROR, @"MailMessager.SendMessage", "邮件发送失败！" + result);
                    return false;
                }

                // Success is logged at ERROR level, so it is written even under the default ERROR
                // filter.
                Logger.Log(Logger.LEVEL._ERROR, @"SendMessage", "成功发送邮件！收件人：" + to + "," + "标题：" + title);
                return true;
            }
            catch (Exception e)
            {
                // Network, parsing and encoding failures all end up here and return false.
                Logger.Log(Logger.LEVEL._ERROR, @"MailMessager.SendMessage", "邮件发送失败！" + e.Message + e.StackTrace);
                return false;
            }
        }
    }
}
