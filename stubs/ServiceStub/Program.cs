// Stand-in for the two web services the library calls, which can't be reached here: the map
// service (coordinate translation and reverse geocoding, signed requests) and the mail service
// (SendMail). Mail is appended to an outbox file instead of being delivered, and the geocoder
// answers with the location it was asked about, since no map database is at hand.
// Usage: ServiceStub.exe http://127.0.0.1:PORT/ MAP_SECRET_KEY OUTBOX_FILE
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using Nature.Common;
using Nature.Common.Json;

namespace ServiceStub
{
    class Program
    {
        static string secretKey;
        static string outbox;

        static void Main(string[] args)
        {
            secretKey = args[1];
            outbox = args[2];
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(args[0]);
            listener.Start();
            Console.WriteLine("ServiceStub listening on " + args[0]);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string answer;
                try
                {
                    answer = Answer(context.Request);
                }
                catch (Exception ex)
                {
                    answer = "{\"status\":500,\"message\":" + Quote(ex.Message) + "}";
                }
                byte[] body = Encoding.UTF8.GetBytes(answer);
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        static string Answer(HttpListenerRequest request)
        {
            string path = request.Url.AbsolutePath;
            if (path == "/data/service.aspx")
            {
                return SendMail(request);
            }
            if (path != "/ws/coord/v1/translate" && path != "/ws/geocoder/v1/")
            {
                return "{\"status\":404,\"message\":\"unknown service\"}";
            }
            // the signature is the MD5 of path, query up to "&sig=" and the secret key
            string raw = request.RawUrl;
            int sig = raw.IndexOf("&sig=", StringComparison.Ordinal);
            if (sig < 0 || raw.Substring(sig + 5) != Md5(raw.Substring(0, sig) + secretKey))
            {
                return "{\"status\":111,\"message\":\"签名验证失败\"}";
            }
            NameValueCollection query = HttpUtility.ParseQueryString(request.Url.Query);
            if (path == "/ws/coord/v1/translate")
            {
                string[] point = query["locations"].Split(',');
                decimal[] gcj = MapUtil.TransformFromWgs84ToGcj(decimal.Parse(point[1], CultureInfo.InvariantCulture), decimal.Parse(point[0], CultureInfo.InvariantCulture));
                return "{\"status\":0,\"locations\":[{\"lng\":" + gcj[0].ToString(CultureInfo.InvariantCulture) + ",\"lat\":" + gcj[1].ToString(CultureInfo.InvariantCulture) + "}]}";
            }
            string[] location = query["location"].Split(',');
            return "{\"status\":0,\"result\":{\"location\":{\"lat\":" + location[0] + ",\"lng\":" + location[1] + "}}}";
        }

        static string SendMail(HttpListenerRequest request)
        {
            string text = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            NameValueCollection form = HttpUtility.ParseQueryString(text);
            string expected = DateTime.Now.ToString("yyyyMMdd") + "-" + Md5(form["customernumber"] ?? "");
            if (form["action"] != "SendMail" || form["secretKey"] != expected)
            {
                return JsonUtil.JSONFALSE;
            }
            JsonObject mail = new JsonObject(Encoding.UTF8.GetString(Convert.FromBase64String(form["data"])));
            File.AppendAllText(outbox, "To: " + mail["reciever"] + "\nSubject: " + mail["title"] + "\nHtml: " + mail["isHtml"] + "\n\n" + mail["message"] + "\n.\n", Encoding.UTF8);
            return JsonUtil.JSONTRUE;
        }

        static string Md5(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "").ToLowerInvariant();
            }
        }

        static string Quote(string text)
        {
            return "\"" + text.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }
    }
}
