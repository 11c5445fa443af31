using System;
using System.Collections.Generic;
using System.Text;
using Nature.Common.Json;
using System.Net;
using System.IO;
using System.Web;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;


namespace Nature.Common
{
    public class HttpUtil
    {
        public static String Post(String url)
        {
            Dictionary<string, string> para = new Dictionary<string, string>();
            // Sends an empty form body, so Content-Length is 0.
            return Post(url, para);
        }
        public static String Get(String url)
        {
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
            request.Method = "get";
            // Timeout is in milliseconds, so the request gives up after 6 seconds.
            request.Timeout = 6000;

            using (WebResponse response = request.GetResponse())
            {
                string str = "";
                using (Stream resStream = response.GetResponseStream())
                {
                    // The body is decoded as UTF-8 whatever charset the server declares.
                    str = new StreamReader(resStream, Encoding.UTF8).ReadToEnd();
                    resStream.Close();
                    resStream.Dispose();
                }
                try
                {
                    response.Close();
                }
                catch (Exception ex)
                {
                    // A failure while closing the response is only logged, and the body already
                    // read is still returned.
                    Logger.Log(Logger.LEVEL._ERROR, "HttpUtil.Get", ex.Message + ex.StackTrace);
                }
                return str;
            }
        }
        public static String Get(String url, Dictionary<string, string> headers)
        {
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
            request.Method = "get";
            request.Timeout = 6000;
            // A null headers argument is allowed and sends no extra headers.
            if (headers != null)
            {
                foreach (var data in headers)
                {
                    request.Headers.Add(data.Key, data.Value);
                }
            }
            using (WebResponse response = request.GetResponse())
            {
                string str = "";
                using (Stream resStream = response.GetResponseStream())
                {
                    str = new StreamReader(resStream, Encoding.UTF8).ReadToEnd();
                    resStream.Close();
                    resStream.Dispose();
                }
                try
                {
                    response.Close();
                    return str;
                }
                catch (Exception ex)
                {
                    Logger.Log(Logger.LEVEL._ERROR, "请求异常。", "url:" + url + ",ERROR:" + ex.Message + ex.StackTrace);
                    // If closing fails, this overload logs the error and returns a text that
                    // starts with "请求异常：" in place of the body, so callers must tell it apart from
                    // real content.
                    return "请求异常：" + ex.Message;
                }

            }
        }

        public static byte[] GetBytes(String url)
        {
            // No timeout is set, so the HttpWebRequest default applies, and the whole body is
            // buffered in a MemoryStream.
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
            request.Method = "get";

            using (WebResponse response = request.GetResponse())
            {
                using (Stream resStream = response.GetResponseStream())
                {
                    MemoryStream bytes = new MemoryStream();
                    resStream.CopyTo(bytes);
                    return bytes.ToArray();
                }
            }
        }

        public static String Post(String url, Dictionary<string, string> para)
        {
            // The default timeout is 5000 ms.
            return Post(url, para, 5000);
        }
        public static String Post(String url, Dictionary<string, string> para, int timeout)
        {
            try
            {
                DateTime start = DateTime.Now;
                if (!url.StartsWith("http", StringComparison.CurrentCultureIgnoreCase))
                {
                    url = "http://" + url;
                }
                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
                request.Timeout = timeout;
                request.Method = "post";
                request.ContentType = "application/x-www-form-urlencoded;charset=UTF-8";
                string urlpara = "";
                foreach (KeyValuePair<String, String> kp in para)
                {
                    // Only values are URL-encoded and keys go in raw; {"action":"a b","id":"1"}
                    // gives "action=a+b&id=1" after the trailing '&' is trimmed.
                    urlpara += kp.Key + "=" + System.Web.HttpUtility.UrlEncode(kp.Value) + "&";
                }
                urlpara = urlpara.TrimEnd('&');
                byte[] bs = Encoding.UTF8.GetBytes(urlpara);
                // ContentLength counts UTF-8 bytes, not characters, and must be set before
                // GetRequestStream is called.
                request.ContentLength = bs.Length;

                using (Stream reqstream = request.GetRequestStream())
                {
                    reqstream.Write(bs, 0, bs.Length);
                }

                using (WebResponse response = request.GetResponse())
                {
                    string str = "";
                    using (Stream resStream = response.GetResponseStream())
                    {
                        str = new StreamReader(resStream, Encoding.UTF8).ReadToEnd();
                    }
                    // The measured time runs from URL setup to the end of reading the response.
                    TimeSpan use = DateTime.Now - start;
                    string action = "";
                    // When an "action" parameter is present, it tags both log lines so the call
                    // can be traced.
                    if (para.ContainsKey("action")) action = para["action"];
                    response.Close();
                    Logger.Log(Logger.LEVEL._INFO, "HttpUtil.Post", "Http请求，用时spell:" + use.TotalMilliseconds + "毫秒,url:" + url + ",action:" + action);
                    Logger.Log(Logger.LEVEL._DEBUG, "HttpUtil.Post", "Http请求，action:" + action + ",结果result：" + str);
                    return str;
                }

            }
            catch (Exception ex)
            {
                // Failures are logged together with the URL and then rethrown to the caller.
                Logger.Log(Logger.LEVEL._ERROR, "HttpUtil.Post", ex.Message + url + ex.StackTrace);
                throw ex;
            }
        }

        /// <summary>
        /// Accepts a server certificate only when the TLS stack reports no policy errors.
        /// </summary>
        private static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors) { return sslPolicyErrors == SslPolicyErrors.None; }

        public static String Post2(String url, Dictionary<string, string> para)
        {
            return Post2(url, para, null);
        }
        /// <summary>
        /// 新的https用这个
        /// </summary>
        public static String Post2(String url, Dictionary<string, string> para, Dictionary<string, string> headers)
        {
            try
            {
                DateTime start = DateTime.Now;
                if (!url.StartsWith("http", StringComparison.CurrentCultureIgnoreCase))
                {
                    url = "http://" + url;
                }

                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
                SecurityProtocolType ie11 = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls;
                // Allows TLS 1.0, 1.1 and 1.2; the setting is process-wide and stays in effect
                // after this call returns.
                ServicePointManager.SecurityProtocol = ie11;

                // Also process-wide, and it replaces any certificate callback set elsewhere.
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(ValidateServerCertificate);

                request.ProtocolVersion = HttpVersion.Version11;

                // Unlike Post, the timeout here is fixed at 6000 ms and the content type names no
                // charset.
                request.Timeout = 6000;
                request.Method = "post";
                request.ContentType = "application/x-www-form-urlencoded";
                string urlpara = "";
                foreach (KeyValuePair<String, String> kp in para)
                {
                    urlpara += kp.Key + "=" + System.Web.HttpUtility.UrlEncode(kp.Value) + "&";
                }
                urlpara = urlpara.TrimEnd('&');
                byte[] bs = Encoding.UTF8.GetBytes(urlpara);
                request.ContentLength = bs.Length;

                using (Stream reqstream = request.GetRequestStream())
                {
                    reqstream.Write(bs, 0, bs.Length);
                }

                using (WebResponse response = request.GetResponse())
                {
                    string str = "";
                    using (Stream resStream = response.GetResponseStream())
                    {
                        str = new StreamReader(resStream, Encoding.UTF8).ReadToEnd();
                    }
                    TimeSpan use = DateTime.Now - start;
                    string action = "";
                    if (para.ContainsKey("action")) action = para["action"];
                    response.Close();
                    Logger.Log(Logger.LEVEL._INFO, "HttpUtil.Post", "Http请求，用时spell:" + use.TotalMilliseconds + "毫秒,url:" + url + ",action:" + action);
                    Logger.Log(Logger.LEVEL._DEBUG, "HttpUtil.Post", "Http请求，action:" + action + ",结果result：" + str);
                    return str;
                }

            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LEVEL._ERROR, "HttpUtil.Post2", ex.Message + url + ex.StackTrace);
                throw ex;
            }
        }
        public static byte[] Down(String url, Dictionary<string, string> para)
        {
            // A null para sends a GET, otherwise the same form body as Post is sent as a POST; no
            // timeout is set.
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
            if (para != null)
            {
                request.Method = "post";
                request.ContentType = "application/x-www-form-urlencoded;charset=UTF-8";
                string urlpara = "";
                foreach (KeyValuePair<String, String> kp in para)
                {
                    urlpara += kp.Key + "=" + System.Web.HttpUtility.UrlEncode(kp.Value) + "&";
                }
                urlpara = urlpara.TrimEnd('&');
                byte[] bs = Encoding.UTF8.GetBytes(urlpara);
                request.ContentLength = bs.Length;

                using (Stream reqstream = request.GetRequestStream())
                {
                    reqstream.Write(bs, 0, bs.Length);
                }
            }
            else
            {
                request.Method = "get";
            }
            using (WebResponse response = request.GetResponse())
            {
                using (Stream resStream = response.GetResponseStream())
                {
                    MemoryStream m = new MemoryStream();
                    byte[] buffer = new byte[1024];
                    // Copies the body in 1024-byte chunks, using the count each Read returns, and
                    // stops at 0, which marks the end of the stream.
                    int i = resStream.Read(buffer, 0, 1024);
                    while (i > 0)
                    {
                        m.Write(buffer, 0, i);
                        i = resStream.Read(buffer, 0, 1024);
                    }
                    m.Position = 0;
                    byte[] data = m.ToArray();
                    m.Close();
                    m.Dispose();
                    resStream.Close();
                    resStream.Dispose();
                    return data;
                }
            }
        }
    }
}
