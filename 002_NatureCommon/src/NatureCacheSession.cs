/*
 * Keeps per-token session values in a dictionary stored in the ASP.NET runtime cache under
 * "SESSION_" plus the token, so every instance built with the same token shares one dictionary.
 * The constructor finds or creates that dictionary, and the indexers read and write it under a
 * lock on the dictionary itself. When the token is null or empty, the constructor leaves the
 * dictionary unset and every indexer hands the call to the NatureSession base instead. Integer
 * access walks the dictionary's keys to find the key at that position.
 */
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
        /// <summary>
        /// Shared with other instances that use the same token; stays null when the token is empty,
        /// which is safe only because each indexer checks the token before touching it.
        /// </summary>
        Dictionary<string, object> SessionData;

        private string token { get; set; }

        private int userID
        {
            get;
        }

        /// <summary>
        /// Minutes of sliding expiration; reading the entry from the cache, as each new instance
        /// does in its constructor, renews the window.
        /// </summary>
        private int Session_Timeout = 20;

        /// <summary>
        /// 构造实例。
        /// </summary>
        public NatureCacheSession(string token)
        {
            this.token = token;

            if (!string.IsNullOrEmpty(token))
            {
                // The as cast yields null when the entry is missing, has expired or is not a
                // dictionary, and that leads to a new one being stored.
                SessionData = HttpRuntime.Cache.Get("SESSION_" + token) as Dictionary<string, object>;

                if (SessionData == null)
                {
                    SessionData = new Dictionary<string, object>();
                    // 并发的首个请求：Add 返回已存入的字典，各请求共用同一份
                    SessionData = HttpRuntime.Cache.Add("SESSION_" + token, SessionData, null, Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(Session_Timeout), CacheItemPriority.Default, null) as Dictionary<string, object> ?? SessionData;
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
                if (string.IsNullOrEmpty(token) == true)
                {
                    base[index] = value;

                    return;
                }
                string name;
                int i = 0;
                name = "";
                // Locking is needed because requests sharing a token share this dictionary object.
                lock (SessionData)
                {
                    // With three keys, indexes 0 to 2 pass and 3 throws; an empty dictionary
                    // rejects every index.
                    if (index < 0 || index >= SessionData.Count)
                    {
                        throw new ArgumentOutOfRangeException("index");
                    }
                    // Position follows the dictionary's enumeration order; index 1 picks the
                    // second key it yields.
                    foreach (string key in SessionData.Keys)
                    {
                        if (i == index)
                        {
                            name = key;
                            break;
                        }
                        i += 1;
                    }

                    // Only overwrites a key found by position, so this setter never adds an entry.
                    SessionData[name] = value;
                }
            }        
            get
            {
                if (string.IsNullOrEmpty(token) == true)
                {
                    return base[index];
                }
                string name;
                int i=0;
                name="";
                lock (SessionData)
                {
                    if (index < 0 || index >= SessionData.Count)
                    {
                        throw new ArgumentOutOfRangeException("index");
                    }
                    // Same positional lookup as the setter, done under the same lock so the count
                    // check and walk see one state.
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

                lock (SessionData)
                {
                    object value;
                    // A missing key gives null rather than an exception.
                    SessionData.TryGetValue(name, out value);
                    return value;
                }
            }
            set
            {
                if (string.IsNullOrEmpty(token) == true)
                {
                    base[name] = value;

                    return;
                }

                lock (SessionData)
                {
                    // Adds the key if absent, otherwise replaces its value.
                    SessionData[name] = value;
                }
            }
        }
    }
}
