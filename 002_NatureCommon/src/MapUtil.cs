/*
 * Converts and measures geographic coordinates. GetPositionInfo first passes the point through
 * TranslatePosition, a signed GET to the coordinate-translate path, then signs a reverse-geocode
 * request with the translated point and returns the response text, so each lookup makes two HTTP
 * calls to SysConfiger.Map_Service_Url. CalcDistance computes a haversine distance offline.
 * TransformFromWgs84ToGcj shifts a point locally in decimal arithmetic, using the shared pi, a and
 * ee fields and the transformLat and transformLon offset formulas.
 */
using Nature.Common.Json;

using System;
namespace Nature.Common {
    /// <summary>
    /// 地理位置定位工具类
    /// </summary>
    public class MapUtil {
        /// <summary>
        /// 根据经纬度获取位置0
        /// </summary>
        /// <param name="longitude">经度</param>
        /// <param name="latitude">纬度</param>
        public static string GetPositionInfo(double longitude, double latitude) {
            double[] position = TranslatePosition(longitude, latitude);
            string serviceUrl = SysConfiger.Map_Service_Url;
            string path = "/ws/geocoder/v1/?";
            string key = "YOUR_QQMAP_KEY";
            string sk = "YOUR_QQMAP_SECRET_KEY";
            // The translated pair is [longitude, latitude], so index 1 comes before index 0 to
            // give latitude,longitude, the same order TranslatePosition sends; both use
            // JsonUtil.CultureInfo instead of the thread's culture.
            string location = position[1].ToString(JsonUtil.CultureInfo) + "," + position[0].ToString(JsonUtil.CultureInfo);
            string query = "get_poi=0&key=" + key + "&location=" + location;
            // The signature is the MD5 of path, query and secret key joined in this order. The
            // signed query must equal the sent query exactly, so any new parameter goes into query
            // before hashing.
            string sig = Util.GetMD5Hash(path + query + sk);
            return HttpUtil.Get(serviceUrl + path + query + "&sig=" + sig);
        }
        /// <summary>
        /// 将其他投影坐标转换为腾讯经纬度坐标 type=1:GPS经纬度 type=2:sogou经纬度 type=3:baidu经纬度 type=4:mapbar经纬度
        /// type=5:[默认]google,高德经纬度
        /// </summary>
        public static double[] TranslatePosition(double longitude, double latitude) {
            string serviceUrl = SysConfiger.Map_Service_Url;
            string path = "/ws/coord/v1/translate?";
            string key = "YOUR_QQMAP_KEY";
            string sk = "YOUR_QQMAP_SECRET_KEY";
            // Latitude goes first in the locations value; type=1 selects GPS source coordinates
            // per the summary table.
            string locations = latitude.ToString(JsonUtil.CultureInfo) + "," + longitude.ToString(JsonUtil.CultureInfo);
            string query = "key=" + key + "&locations=" + locations + "&type=1";
            string sig = Util.GetMD5Hash(path + query + sk);
            string json = HttpUtil.Get(serviceUrl + path + query + "&sig=" + sig);
            // Only the first element of the locations array is read. If the parsed text is not an
            // object, or locations is not an array, an as cast yields null and the chained call
            // throws NullReferenceException.
            JsonObject jsonObject = ((JsonTextParser.ParseText(json) as JsonObject).getAttribute("locations") as JsonArray).Items[0] as JsonObject;
            // Index 0 holds longitude and index 1 latitude, both taken from the response.
            double[] result = new double[2];
            result[0] = Convert.ToDouble(jsonObject.getAttribute("lng"));
            result[1] = Convert.ToDouble(jsonObject.getAttribute("lat"));
            return result;
        }
        /// <summary>
        /// 计算两经纬度直接距离
        /// </summary>
        public static double CalcDistance(double lat1, double lon1, double lat2, double lon2) {
            // The radius is in kilometres and the result is multiplied by 1000, so the distance is
            // in metres. Arguments take latitude before longitude, unlike the other methods.
            // Example: (0,0) to (1,0) gives dLat ≈ 0.017453 rad, d ≈ 0.017453, about 111195 m.
            double earthRadius = 6371.0;
            double radLat1 = toRadians(lat1);
            double radLon1 = toRadians(lon1);
            double radLat2 = toRadians(lat2);
            double radLon2 = toRadians(lon2);
            double dLat = radLat2 - radLat1;
            double dLon = radLon2 - radLon1;
            double haversine = Math.Sin(dLat / 2.0) * Math.Sin(dLat / 2.0) + Math.Cos(radLat1) * Math.Cos(radLat2) * Math.Sin(dLon / 2.0) * Math.Sin(dLon / 2.0);
            double d = 2.0 * Math.Atan2(Math.Sqrt(haversine), Math.Sqrt(1.0 - haversine));
            return earthRadius * d * 1000.0;
        }

        private static double toRadians(double degrees) {
            return degrees * (Math.PI / 180.0);
        }
        /// <summary>
        /// No method here reassigns pi, a or ee; they feed TransformFromWgs84ToGcj and both offset
        /// formulas.
        /// </summary>
        private static decimal pi = 3.14159265358979324m;

        private static decimal a = 6378245.0m;

        private static decimal ee = 0.00669342162296594323m;

        /// <summary>
        /// 坐标转换
        /// </summary>
        public static decimal[] TransformFromWgs84ToGcj(decimal wgLon, decimal wgLat) {
            decimal[] result = new decimal[2];
            decimal mgLat;
            decimal mgLon;
            // Points outside the box tested by outOfChina come back unchanged, still as
            // [longitude, latitude]; longitude 150, for example, exceeds 137.8347 and skips the
            // shift.
            if (outOfChina(wgLat, wgLon)) {
                mgLat = wgLat;
                mgLon = wgLon;
                result[0] = mgLon;
                result[1] = mgLat;
                return result;
            }
            // x and y are degree offsets from longitude 105, latitude 35.
            decimal dLat = transformLat(wgLon - 105.0m, wgLat - 35.0m);
            decimal dLon = transformLon(wgLon - 105.0m, wgLat - 35.0m);
            decimal radLat = wgLat / 180.0m * pi;
            decimal sinLat = (decimal)Math.Sin(Convert.ToDouble(radLat));
            decimal magic = decimal.One - ee * sinLat * sinLat;
            decimal sqrtMagic = (decimal)Math.Sqrt(Convert.ToDouble(magic));
            // magic*sqrtMagic equals (1 - ee·sin²φ)^1.5, so dLat is divided by
            // a(1-ee)/(1-ee·sin²φ)^1.5·π/180, the ellipsoid arc per degree of latitude; dLon is
            // divided by a·cosφ/sqrt(magic)·π/180 for longitude.
            dLat = dLat * 180.0m / (a * (decimal.One - ee) / (magic * sqrtMagic) * pi);
            dLon = dLon * 180.0m / (a / sqrtMagic * (decimal)Math.Cos(Convert.ToDouble(radLat)) * pi);
            mgLat = wgLat + dLat;
            mgLon = wgLon + dLon;
            result[0] = mgLon;
            result[1] = mgLat;
            return result;
        }
        /// <summary>
        /// Strict comparisons mean a point exactly on a bound, such as longitude 72.004, counts as
        /// inside.
        /// </summary>
        private static bool outOfChina(decimal lat, decimal lon) {
            if (lon < 72.004m || lon > 137.8347m) {
                return true;
            }
            if (lat < 0.8293m || lat > 55.8271m) {
                return true;
            }
            return false;
        }
        private static decimal transformLat(decimal x, decimal y) {
            // A polynomial with a sqrt|x| term and three sine groups each scaled by 2/3;
            // transformLon has the same shape but builds its last two groups from x.
            return -100.0m + 2.0m * x + 3.0m * y + 0.2m * y * y + 0.1m * x * y + 0.2m * (decimal)Math.Sqrt(Math.Abs(Convert.ToDouble(x))) + (20.0m * (decimal)Math.Sin(Convert.ToDouble(6.0m * x * pi)) + 20.0m * (decimal)Math.Sin(Convert.ToDouble(2.0m * x * pi))) * 2.0m / 3.0m + (20.0m * (decimal)Math.Sin(Convert.ToDouble(y * pi)) + 40.0m * (decimal)Math.Sin(Convert.ToDouble(y / 3.0m * pi))) * 2.0m / 3.0m + (160.0m * (decimal)Math.Sin(Convert.ToDouble(y / 12.0m * pi)) + 320m * (decimal)Math.Sin(Convert.ToDouble(y * pi / 30.0m))) * 2.0m / 3.0m;
        }
        private static decimal transformLon(decimal x, decimal y) {
            return 300.0m + x + 2.0m * y + 0.1m * x * x + 0.1m * x * y + 0.1m * (decimal)Math.Sqrt(Math.Abs(Convert.ToDouble(x))) + (20.0m * (decimal)Math.Sin(Convert.ToDouble(6.0m * x * pi)) + 20.0m * (decimal)Math.Sin(Convert.ToDouble(2.0m * x * pi))) * 2.0m / 3.0m + (20.0m * (decimal)Math.Sin(Convert.ToDouble(x * pi)) + 40.0m * (decimal)Math.Sin(Convert.ToDouble(x / 3.0m * pi))) * 2.0m / 3.0m + (150.0m * (decimal)Math.Sin(Convert.ToDouble(x / 12.0m * pi)) + 300.0m * (decimal)Math.Sin(Convert.ToDouble(x / 30.0m * pi))) * 2.0m / 3.0m;
        }
    }
}
