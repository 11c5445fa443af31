/*
 * Lazily creates one Redis handler by reflection from a fixed type name, and exposes static
 * wrappers that forward each cache and read call to it.
 */
using System;
using System.Collections.Generic;

namespace Nature.Common.Redis
{
    public class RedisUtil
    {
        /// <summary>
        /// Stays null until a load succeeds, so every GetInstance call after a failure retries
        /// creation.
        /// </summary>
        private static IRedisHandler _instance;
        public static IRedisHandler GetInstance() {
            if (_instance == null) {
                try
                {
                    string classFullName = "Nature.Common.Redis.RedisHandler";
                    if (!string.IsNullOrEmpty(classFullName))
                    {
                        // Type.GetType resolves an unqualified name only in the calling assembly
                        // or mscorlib; otherwise it returns null, CreateInstance throws, and
                        // control lands in the catch.
                        _instance = (IRedisHandler)System.Activator.CreateInstance(Type.GetType(classFullName));
                        Logger.Log(Logger.LEVEL._ERROR, "DEBUG:checkerName", classFullName);
                    }
                }
                catch (Exception e)
                {
                    // Failures are only logged, and the method then returns null.
                    Logger.Log(Logger.LEVEL._ERROR, "LoginChecker", e.Message + "\n" + e.StackTrace);
                }
            }
            return _instance;
        }

        #region cache method
        public static bool AddListItem(string name, string item)
        {
            // Returns the handler's result. A null instance from a failed load throws here.
            return GetInstance().AddListItem(name, item);
        }
        public static bool AddHashMap(string name, string key, string value)
        {
            return GetInstance().AddHashMap(name, key, value);
        }
        #endregion
        #region read methods
        public static List<string> GetList(string name)
        {
            return GetInstance().GetList(name);
        }

        public static string GetHashValue(string name, string key)
        {
            return GetInstance().GetHashValue(name, key);
        }

        #endregion
    }
}
