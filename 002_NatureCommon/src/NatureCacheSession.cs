using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Caching;

namespace Nature.Common
{
    /// <summary>
    /// HTTP请求缓存
    /// </summary>
    public class NatureCacheSession : NatureSession
    {
        Dictionary<string, object> SessionData;

        private string token { get; set; }

        private int userID
        {
            get;
        }

        private int Session_Timeout = 20;

        /// <summary>
        /// 构造实例。
        /// </summary>
        public NatureCacheSession(string token)
        {
            this.token = token;

            if (!string.IsNullOrEmpty(token))
            {
                SessionData = HttpRuntime.Cache.Get("SESSION_" + token) as Dictionary<string, object>;

                if (SessionData == null)
                {
                    SessionData = new Dictionary<string, object>();
                    HttpRuntime.Cache.Insert("SESSION_" + token, SessionData, null, Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(Session_Timeout));
                }
            }
        }

        /// <summary>
        /// 按序号索引session数值。
        /// </summary>
        public override object this[int index]
        {
            set
            {
                string name;
                int i = 0;
                name = "";
                foreach (string key in SessionData.Keys)
                {
                    if (i == index)
                    {
                        name = key;
                        break;
                    }
                    i += 1;
                }

                SessionData[name] = value;
            }        
            get
            {
                string name;
                int i=0;
                name="";
                foreach (string key in SessionData.Keys)
                {
                    if(i == index)
                    {
                        name = key;
                        break;
                    }
                    i += 1;
                }
                return SessionData[name];
            }
        }

        /// <summary>
        /// 按键名称索引session数值。
        /// </summary>
        public override object this[string name]
        {
            get
            {
                if (string.IsNullOrEmpty(token) == true)
                {
                    return base[name];
                }

                return SessionData[name];
            }
            set
            {
                if (string.IsNullOrEmpty(token) == true)
                {
                    base[name] = value;

                    return;
                }

                SessionData[name] = value;
            }
        }
    }
}
