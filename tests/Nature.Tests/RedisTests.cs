/*
 * Checks list order and hash-field overwrite against the Redis server at NATURE_REDIS, which the
 * constructor stores in the static SysConfiger.Redis_Server.
 */
using System;
using Nature.Common;
using Nature.Common.Redis;
using Xunit;

namespace Nature.Tests
{
    /// <summary>
    /// RedisUtil against the redis-server that test.sh starts (NATURE_REDIS).
    /// </summary>
    public class RedisTests
    {
        /// <summary>
        /// A GUID-based key for each test instance keeps runs and tests from reading each other's
        /// data on the shared server.
        /// </summary>
        private readonly string name = "nature-test-" + Guid.NewGuid().ToString("N");

        public RedisTests()
        {
            SysConfiger.Redis_Server = Environment.GetEnvironmentVariable("NATURE_REDIS");
        }

        [Fact]
        public void List_items_come_back_in_the_order_they_were_added()
        {
            RedisUtil.AddListItem(name, "一");
            RedisUtil.AddListItem(name, "二");
            RedisUtil.AddListItem(name, "三");

            Assert.Equal(new[] { "一", "二", "三" }, RedisUtil.GetList(name));
            // A key never written gives an empty list rather than null.
            Assert.Empty(RedisUtil.GetList(name + "-none"));
        }

        [Fact]
        public void A_hash_field_reads_back_and_a_missing_one_is_null()
        {
            RedisUtil.AddHashMap(name, "score", "90");
            // Writing the same field twice must leave the later value.
            RedisUtil.AddHashMap(name, "score", "95");

            Assert.Equal("95", RedisUtil.GetHashValue(name, "score"));
            Assert.Null(RedisUtil.GetHashValue(name, "missing"));
        }
    }
}
