/*
 * Implements IRedisHandler over one StackExchange.Redis database that is connected when the
 * handler is built. List items are appended on the right and read back whole; hash fields are set
 * and read one at a time.
 */
using System.Collections.Generic;
using System.Linq;
using StackExchange.Redis;

namespace Nature.Common.Redis
{
    /// <summary>
    /// Redis缓存实现，服务器地址取自 SysConfiger.Redis_Server
    /// </summary>
    public class RedisHandler : IRedisHandler
    {
        private readonly IDatabase db;

        public RedisHandler()
        {
            // Connects synchronously in the constructor; each new handler opens its own
            // multiplexer.
            db = ConnectionMultiplexer.Connect(SysConfiger.Redis_Server).GetDatabase();
        }

        public override bool AddListItem(string name, string item)
        {
            // ListRightPush returns the list length after the push.
            return db.ListRightPush(name, item) > 0;
        }

        public override bool AddHashMap(string name, string key, string value)
        {
            // The result of HashSet is not used, so this method returns true whenever the call
            // does not throw.
            db.HashSet(name, key, value);
            return true;
        }

        public override List<string> GetList(string name)
        {
            // ListRange with no bounds reads the whole list, from first to last item.
            return db.ListRange(name).Select(v => (string)v).ToList();
        }

        public override string GetHashValue(string name, string key)
        {
            // A missing field comes back as a null RedisValue, which converts to a null string.
            return db.HashGet(name, key);
        }
    }
}
