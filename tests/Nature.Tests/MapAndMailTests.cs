/*
 * Tests the map helpers and the mail sender: distance and coordinate shifts are computed locally,
 * while TranslatePosition, GetPositionInfo and Send call the service named by NATURE_SERVICE. The
 * constructor points both SysConfiger URLs at that service, and xUnit builds a fresh instance for
 * each test, so a test that changes Mail_Service_Url does not affect the next one.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using Nature.Common;
using Nature.Common.Json;
using Xunit;

namespace Nature.Tests
{
    /// <summary>
    /// MapUtil and MailMessager; the remote calls go to the service stand-in that test.sh starts
    /// (NATURE_SERVICE, mail outbox NATURE_OUTBOX).
    /// </summary>
    public class MapAndMailTests
    {
        private readonly string service = Environment.GetEnvironmentVariable("NATURE_SERVICE");

        public MapAndMailTests()
        {
            SysConfiger.Map_Service_Url = service;
            SysConfiger.Mail_Service_Url = service + "/data/service.aspx";
        }

        [Fact]
        public void CalcDistance_uses_the_haversine_formula_in_meters()
        {
            // One degree of latitude along a fixed longitude comes to about 111195 m, compared to
            // whole meters; identical points give exactly zero.
            Assert.Equal(111195, MapUtil.CalcDistance(30, 120, 31, 120), 0);
            Assert.Equal(0, MapUtil.CalcDistance(30, 120, 30, 120));
        }

        [Fact]
        public void TransformFromWgs84ToGcj_shifts_points_in_china_only()
        {
            decimal[] beijing = MapUtil.TransformFromWgs84ToGcj(116.397428m, 39.90923m);
            Assert.InRange(beijing[0] - 116.397428m, 0.005m, 0.007m);
            Assert.InRange(beijing[1] - 39.90923m, 0.001m, 0.002m);

            // Paris lies outside China, so the expected output is the input unchanged.
            Assert.Equal(new[] { 2.3522m, 48.8566m }, MapUtil.TransformFromWgs84ToGcj(2.3522m, 48.8566m));
        }

        [Fact]
        public void TranslatePosition_returns_the_service_longitude_and_latitude()
        {
            // The test expects the remote translation to agree with the local WGS-84 to GCJ
            // transform to nine decimal places.
            decimal[] expected = MapUtil.TransformFromWgs84ToGcj(116.397428m, 39.90923m);

            double[] result = MapUtil.TranslatePosition(116.397428, 39.90923);

            Assert.Equal((double)expected[0], result[0], 9);
            Assert.Equal((double)expected[1], result[1], 9);
        }

        [Fact]
        public void GetPositionInfo_asks_about_the_translated_point_whatever_the_culture()
        {
            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            // German culture writes decimals with a comma, so any culture-dependent formatting of
            // the coordinates would send the service a different point.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                double[] translated = MapUtil.TranslatePosition(116.397428, 39.90923);
                JsonObject answer = new JsonObject(MapUtil.GetPositionInfo(116.397428, 39.90923));

                JsonObject location = (JsonObject)((JsonObject)answer["result"])["location"];
                // The location must match the translated point, not the raw input.
                Assert.Equal(0.0, answer["status"]);
                Assert.Equal(translated[1], (double)location["lat"], 9);
                Assert.Equal(translated[0], (double)location["lng"], 9);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }

        [Fact]
        public void Send_posts_the_mail_to_the_mail_service()
        {
            // Chinese text in the title and body checks that the message survives encoding, and
            // the GUID makes the title unique in a shared outbox.
            string title = "考试通知 " + Guid.NewGuid();

            Assert.True(MailMessager.Send("send@message.example", "student@school.example", title, "<b>明天9点考试</b>"));

            string outbox = File.ReadAllText(Environment.GetEnvironmentVariable("NATURE_OUTBOX"));
            Assert.Contains("To: student@school.example\nSubject: " + title + "\nHtml: True\n\n<b>明天9点考试</b>\n", outbox);
        }

        [Fact]
        public void Send_returns_false_when_the_mail_service_cannot_be_reached_or_refuses()
        {
            // A port with no listener covers the unreachable case; the second call reaches the
            // service on a path it refuses.
            SysConfiger.Mail_Service_Url = "http://127.0.0.1:" + HttpUtilTests.FreePort() + "/data/service.aspx";
            Assert.False(MailMessager.Send("send@message.example", "student@school.example", "title", "message"));

            SysConfiger.Mail_Service_Url = service + "/data/other.aspx";
            Assert.False(MailMessager.Send("send@message.example", "student@school.example", "title", "message"));
        }
    }
}
