/*
 * Sends HTTP requests and returns each response body as a string decoded as UTF-8. Get and Post
 * use HttpWebRequest with default settings. Post and the headers overload of Post2 build a
 * form-urlencoded body by hand, while the other Post2 lets HttpClient build it. Both Post2
 * overloads change process-wide ServicePointManager settings, enabling TLS 1.0 to 1.2 and setting
 * a certificate check that passes only certificates with no policy errors. That check then applies
 * to every later HTTPS request in the process.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Security;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using Nature.Common;

namespace Nature.Client
{
    class HttpLocalUtil
    {
        /// <summary>
        /// Sends a GET and reads the whole body as UTF-8, whatever charset the server declares; a
        /// non-success status surfaces as a WebException from GetResponse.
        /// </summary>
        public static string Get(string url)
        {
            System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(url);
            request.Method = "get";
            using (System.Net.WebResponse wr = request.GetResponse())
            {
                //在这里对接收到的页面内容进行处理
                string htmlResult = "";
                using (System.IO.Stream stream = wr.GetResponseStream())
                {
                    htmlResult = new System.IO.StreamReader(stream, Encoding.UTF8).ReadToEnd();
                }
                return htmlResult;
            }
        }

        public static string Post(string url, Dictionary<string, string> para)
        {
            System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(url);
            request.Method = "post";
            // The header declares UTF-8, the encoding of the body bytes below.
            request.ContentType = "application/x-www-form-urlencoded;charset=UTF-8";
            string body = "";
            // Keys are written unencoded and only values go through UrlEncode, which turns a space
            // into '+'; e.g. {a:"1 2", b:"x"} gives "a=1+2&b=x" once the trailing '&' is trimmed.
            // An empty dictionary gives an empty body with ContentLength 0.
            foreach (KeyValuePair<string, string> ss in para)
            {
                body += ss.Key + "=" + System.Web.HttpUtility.UrlEncode(ss.Value) + "&";
            }
            body = body.TrimEnd('&');
            byte[] contentBytes = Encoding.UTF8.GetBytes(body);
            // ContentLength must be set before GetRequestStream and must match the bytes written,
            // so it is taken from the encoded array rather than the string length.
            request.ContentLength = contentBytes.LongLength;

            //把字节数组，写入请求流中   
            using (System.IO.Stream stream = request.GetRequestStream())
            {
                stream.Write(contentBytes, 0, contentBytes.Length);
            }

            using (System.Net.WebResponse wr = request.GetResponse())
            {
                //在这里对接收到的页面内容进行处理
                string htmlResult = "";
                using (System.IO.Stream stream = wr.GetResponseStream())
                {
                    htmlResult = new System.IO.StreamReader(stream, Encoding.UTF8).ReadToEnd();
                }
                return htmlResult;
            }
        }

        /// <summary>
        /// Used by the headers overload of Post2: returns true only when there are no SSL policy
        /// errors.
        /// </summary>
        static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;

        }

        public static string Post2(string postUrl, Dictionary<string, string> para)
        {
            try
            {

                //net4.5 需要添加的域名  
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
                System.Net.ServicePointManager.ServerCertificateValidationCallback += (sender, cert, chain, sslPolicyErrors) => { return sslPolicyErrors == SslPolicyErrors.None; };

                using (HttpClient client = new HttpClient())
                {

                    // FormUrlEncodedContent encodes keys and values and sets the content type
                    // itself. .Result blocks the calling thread until the post finishes, and
                    // failures during the send arrive wrapped in an AggregateException.
                    HttpContent postContent = new FormUrlEncodedContent(para);
                    //Post请求后返回的内容

                    HttpResponseMessage response = client.PostAsync(postUrl, postContent).Result;
                    response.EnsureSuccessStatusCode();

                    // 读取返回结果. 
                    string result = response.Content.ReadAsStringAsync().Result;
                    Console.WriteLine(result);
                    return result;
                }
            }
            catch (AggregateException ex)
            {

                //处理服务器返回 Aggregate Exceptions的异常模型,这两种类型的异常被捕获和处理
                Console.WriteLine(String.Format("请求错误: {0}", ex.InnerException?.Message));
                // A network failure is rethrown, so the caller does not take it for an empty answer.
                // EnsureSuccessStatusCode errors thrown directly are not caught here.
                throw;
            }
        }

        public static string Post2(string url, Dictionary<string, string> para, Dictionary<string, string> headers)
        {
            try
            {
                // Taken before the request is built, so the logged time covers setup, sending the
                // body and reading the full response.
                DateTime start = DateTime.Now;
                if (!url.StartsWith("http", StringComparison.CurrentCultureIgnoreCase))
                    url = "http://" + url;
                System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(url);
                // SecurityProtocol is process-wide.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
                // Assigning here replaces any callback set earlier, including the one the other
                // Post2 overload adds with +=.
                System.Net.ServicePointManager.ServerCertificateValidationCallback = ValidateServerCertificate;
                request.ProtocolVersion = System.Net.HttpVersion.Version11;
                // The timeout is 6 seconds, in milliseconds.
                request.Timeout = 6000;
                // Restricted headers such as Content-Type or Content-Length cannot be added
                // through Headers; HttpWebRequest rejects them with an ArgumentException, which
                // the catch below logs and rethrows.
                if (headers != null)
                {
                    foreach (var data in headers)
                    {
                        request.Headers.Add(data.Key, data.Value);
                    }
                }
                request.Method = "post";
                request.ContentType = "application/x-www-form-urlencoded";
                string body = "";
                foreach (KeyValuePair<string, string> ss in para)
                {
                    body += ss.Key + "=" + System.Web.HttpUtility.UrlEncode(ss.Value) + "&";
                }
                body = body.TrimEnd('&');
                byte[] contentBytes = Encoding.UTF8.GetBytes(body);
                request.ContentLength = contentBytes.LongLength;

                //把字节数组，写入请求流中   
                using (System.IO.Stream stream = request.GetRequestStream())
                {
                    stream.Write(contentBytes, 0, contentBytes.Length);
                }
                using (System.Net.WebResponse wr = request.GetResponse())
                {
                    //在这里对接收到的页面内容进行处理
                    string htmlResult = "";
                    using (System.IO.Stream stream = wr.GetResponseStream())
                    {
                        htmlResult = new System.IO.StreamReader(stream, Encoding.UTF8).ReadToEnd();
                    }

                    TimeSpan ts = DateTime.Now - start;

                    string action = "";
                    // The action field is read from the form data only to label the log lines, and
                    // stays empty when absent.
                    if (para.ContainsKey("action"))
                        action = para["action"];
                    wr.Close();

                    Logger.Log(Logger.LEVEL._INFO, "HttpUtil.Post", "Http请求，用时spell:" + ts.TotalMilliseconds + "毫秒,url:" + url + ",action:" + action);

                    Logger.Log(Logger.LEVEL._DEBUG, "HttpUtil.Post", "Http请求，action:" + action + ",结果result：" + htmlResult);

                    return htmlResult;
                }
            }
            catch (Exception ex)
            {
                // Every failure, including the WebException raised when the 6-second timeout
                // expires, is logged with the URL and then rethrown to the caller.
                Logger.Log(Logger.LEVEL._ERROR, "HttpUtil.Post2", ex.Message + url + ex.StackTrace);
                throw ex;
            }
        }
    }
}
