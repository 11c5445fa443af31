using Nature.Common.Json;

using System;
using System.Runtime.CompilerServices;
namespace Nature.Common {
    //
    // 摘要:
    //     地理位置定位工具类
    public class MapUtil {
        //
        // 摘要:
        //     根据经纬度获取位置0
        //
        // 参数:
        //   longitude:
        //     经度
        //
        //   latitude:
        //     纬度
        public static string GetPositionInfo(double longitude, double latitude) {
            // The location string is written latitude first, then longitude, matching the order
            // used in TranslatePosition.
            double[] numArray = TranslatePosition(longitude, latitude);
            string text = SysConfiger.Map_Service_Url;
            string text2 = "/ws/geocoder/v1/?";
            string text3 = "YOUR_QQMAP_KEY";
            string text4 = "YOUR_QQMAP_SECRET_KEY";
            string text5 = numArray[1].ToString(JsonUtil.CultureInfo) + "," + numArray[0].ToString(JsonUtil.CultureInfo);
            string text6 = "get_poi=0&key=" + text3 + "&location=" + text5;
            // The signature is the MD5 of path, query and secret key joined in this order. The
            // signed query must equal the sent query exactly, so any new parameter goes into text6
            // before hashing.
            string mD5Hash = Util.GetMD5Hash(text2 + text6 + text4);
            return HttpUtil.Get(text + text2 + text6 + "&sig=" + mD5Hash);
        }
        //
        // 摘要:
        //     将其他投影坐标转换为腾讯经纬度坐标 type=1:GPS经纬度 type=2:sogou经纬度 type=3:baidu经纬度 type=4:mapbar经纬度
        //     type=5:[默认]google,高德经纬度
        public static double[] TranslatePosition(double longitude, double latitude) {
            string text = SysConfiger.Map_Service_Url;
            string text2 = "/ws/coord/v1/translate?";
            string key = "YOUR_QQMAP_KEY";
            string sk = "YOUR_QQMAP_SECRET_KEY";
            string text3 = latitude.ToString(JsonUtil.CultureInfo) + "," + longitude.ToString(JsonUtil.CultureInfo);
            string text4 = "key=" + key + "&locations=" + text3 + "&type=1";
            // Same signing rule as in GetPositionInfo: the hashed path and query must match the
            // request text character for character.
            string mD5Hash = Util.GetMD5Hash(text2 + text4 + sk);
            string json = HttpUtil.Get(text + text2 + text4 + "&sig=" + mD5Hash);
            // This throws if the response has no "locations" array or the array is empty. Only the
            // first entry is read.
            JsonObject jsonObject = ((JsonTextParser.ParseText(json) as JsonObject).getAttribute("locations") as JsonArray).Items[0] as JsonObject;
            // Index 0 holds longitude and index 1 latitude, both taken from the response.
            double[] result = new double[2] {
                0.0,
                0.0
            };
            result[0] = Convert.ToDouble(jsonObject.getAttribute("lng"));
            result[1] = Convert.ToDouble(jsonObject.getAttribute("lat"));
            return result;
        }
        //
        // 摘要:
        //     计算两经纬度直接距离
        public static double CalcDistance(double lat1, double lon1, double lat2, double lon2) {
            // Haversine formula with an earth radius of 6371 km, returned in meters. Example: two
            // points one degree of latitude apart on one meridian give 6371 × 0.017453 × 1000 ≈
            // 111195 m, and identical points give 0. Note that latitude comes before longitude
            // here, unlike the other methods.
            double num = 6371.0;
            double num2 = toRadians(lat1);
            double num3 = toRadians(lon1);
            double num4 = toRadians(lat2);
            double num5 = toRadians(lon2);
            double num6 = num4 - num2;
            double num7 = num5 - num3;
            double num8 = Math.Sin(num6 / 2.0) * Math.Sin(num6 / 2.0) + Math.Cos(num2) * Math.Cos(num4) * Math.Sin(num7 / 2.0) * Math.Sin(num7 / 2.0);
            double d = 2.0 * Math.Atan2(Math.Sqrt(num8), Math.Sqrt(1.0 - num8));
            return num * d * 1000.0;
        }

        private static double toRadians(double degrees) {
            return degrees * (Math.PI / 180.0);
        }
        private static decimal pi = new decimal(-157376260, 73145903, 0, isNegative: false, 17);

        private static decimal a = new decimal(63782450, 0, 0, isNegative: false, 1);

        private static decimal ee = new decimal(2028035987, 155843366, 0, isNegative: false, 20);

        //
        // 摘要:
        //     坐标转换
        public static decimal[] TransformFromWgs84ToGcj(decimal wgLon, decimal wgLat) {
            // The result is [longitude, latitude], the same order as the arguments.
            decimal[] array = new decimal[2];
            decimal num;
            decimal num2;
            // Points outside the box are returned unchanged, with no offset applied.
            if (outOfChina(wgLat, wgLon)) {
                num = wgLat;
                num2 = wgLon;
                array[0] = num2;
                array[1] = num;
                return array;
            }
            // Both offsets take the same shifted coordinates. Swapping x and y between
            // transformLat and transformLon changes the result.
            decimal num3 = transformLat(wgLon - new decimal(1050, 0, 0, isNegative: false, 1), wgLat - new decimal(350, 0, 0, isNegative: false, 1));
            decimal num4 = transformLon(wgLon - new decimal(1050, 0, 0, isNegative: false, 1), wgLat - new decimal(350, 0, 0, isNegative: false, 1));
            decimal num5 = wgLat / new decimal(1800, 0, 0, isNegative: false, 1) * pi;
            // The sine, cosine and square root run in double, so the result has double precision
            // even though the inputs are decimal.
            decimal d = (decimal)Math.Sin(Convert.ToDouble(num5));
            decimal val = decimal.One - ee * d * d;
            decimal d2 = (decimal)Math.Sqrt(Convert.ToDouble(val));
            num3 = num3 * new decimal(1800, 0, 0, isNegative: false, 1) / (a * (decimal.One - ee) / (val * d2) * pi);
            num4 = num4 * new decimal(1800, 0, 0, isNegative: false, 1) / (a / d2 * (decimal)Math.Cos(Convert.ToDouble(num5)) * pi);
            num = wgLat + num3;
            num2 = wgLon + num4;
            array[0] = num2;
            array[1] = num;
            return array;
        }
        private static bool outOfChina(decimal lat, decimal lon) {
            // The tests use strict comparisons, so a point lying exactly on an edge counts as
            // inside.
            if (lon < new decimal(72004, 0, 0, isNegative: false, 3) || lon > new decimal(1378347, 0, 0, isNegative: false, 4)) {
                return true;
            }
            if (lat < new decimal(8293, 0, 0, isNegative: false, 4) || lat > new decimal(558271, 0, 0, isNegative: false, 4)) {
                return true;
            }
            return false;
        }
        private static decimal transformLat(decimal x, decimal y) {
            return new decimal(1000, 0, 0, isNegative: true, 1) + new decimal(20, 0, 0, isNegative: false, 1) * x + new decimal(30, 0, 0, isNegative: false, 1) * y + new decimal(2, 0, 0, isNegative: false, 1) * y * y + new decimal(1, 0, 0, isNegative: false, 1) * x * y + new decimal(2, 0, 0, isNegative: false, 1) * (decimal)Math.Sqrt(Math.Abs(Convert.ToDouble(x))) + (new decimal(200, 0, 0, isNegative: false, 1) * (decimal)Math.Sin(Convert.ToDouble(new decimal(60, 0, 0, isNegative: false, 1) * x * pi)) + new decimal(200, 0, 0, isNegative: false, 1) * (decimal)Math.Sin(Convert.ToDouble(new decimal(20, 0, 0, isNegative: false, 1) * x * pi))) * new decimal(20, 0, 0, isNegative: false, 1) / new decimal(30, 0, 0, isNegative: false, 1) + (new decimal(200, 0, 0, isNegative: false, 1) * (decimal)Math.Sin(Convert.ToDouble(y * pi)) + new decimal(400, 0, 0, isNegative: false, 1) * (decimal)Math.Sin(Convert.ToDouble(y / new decimal(30, 0, 0, isNegative: false, 1) * pi))) * new decimal(20, 0, 0, isNegative: false, 1) / new decimal(30, 0, 0, isNegative: false, 1) + (new decimal(1600, 0, 0, isNegative: false, 1) * (decimal)Math.Sin(Convert.ToDouble(y / new decimal(120, 0, 0, isNegative: false, 1) * pi)) + new decimal(320) * (decimal)Math.Sin(Convert.ToDouble(y * pi / new decimal(300, 0, 0, isNegative: false, 1)))) * new decimal(20, 0, 0, isNegative: false, 1) / new decimal(30, 0, 0, isNegative: false, 1);
        }
        private static decimal transformLon(decimal x, decimal y) {
            return new decimal(3000, 0, 0, isNegative: false, 1) + x + new decimal(20, 0, 0, isNegative: false, 1) * y + new decimal(1, 0, 0, isNegative: false, 1) * x * x + new decimal(1, 0, 0, isNegative: false, 1) * x * y + new decimal(1, 0, 0, isNegative: false, 1) * (decimal)Math.Sqrt(Math.Abs(Convert.ToDouble(x))) + (new decimal(200, 0, 0, isNegative: false, 1) * (decimal)Math.Sin(Convert.ToDouble(new decimal(60, 0, 0, isNegative: false, 1) * x * pi)) + new decimal(200, 0, 0, isNegative: false, 1) * (decimal)Math.Sin(Convert.ToDouble(new decimal(20, 0, 0, isNegative: false, 1) * x * pi))) * new decimal(20, 0, 0, isNegative: false, 1) / new decimal(30, 0, 0, isNegative: false, 1) + (new decimal(200, 0, 0, isNegative: false, 1) * (decimal)Math.Sin(Convert.ToDouble(x * pi)) + new decimal(400, 0, 0, isNegative: false, 1) * (decimal)Math.Sin(Convert.ToDouble(x / new decimal(30, 0, 0, isNegative: false, 1) * pi))) * new decimal(20, 0, 0, isNegative: false, 1) / new decimal(30, 0, 0, isNegative: false, 1) + (new decimal(1500, 0, 0, isNegative: false, 1) * (decimal)Math.Sin(Convert.ToDouble(x / new decimal(120, 0, 0, isNegative: false, 1) * pi)) + new decimal(3000, 0, 0, isNegative: false, 1) * (decimal)Math.Sin(Convert.ToDouble(x / new decimal(300, 0, 0, isNegative: false, 1) * pi))) * new decimal(20, 0, 0, isNegative: false, 1) / new decimal(30, 0, 0, isNegative: false, 1);
        }
    }
}
