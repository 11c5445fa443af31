/*
 * Holds a JSON array as an ordered list of raw values. It writes the array by passing each element
 * through JsonUtil's attribute writer and cutting off the empty-name prefix.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Nature.Common.Json
{
    /// <summary>
    /// JSON数组，按顺序保存各个值
    /// </summary>
    public class JsonArray
    {
        private List<object> items = new List<object>();

        /// <summary>
        /// Returns the live list, not a copy; the parser and callers add elements through it.
        /// </summary>
        public List<object> Items
        {
            get { return items; }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(JsonUtil.begin_array);
            for (int i = 0; i < items.Count; i++)
            {
                // A separator goes before every element but the first: an empty list writes [] and
                // two items write [a,b].
                if (i > 0)
                {
                    sb.Append(JsonUtil.value_separator);
                }
                // 与属性值的写法相同：去掉 "": 前缀
                sb.Append(JsonUtil.attributeToString("", items[i]).Substring(3));
            }
            sb.Append(JsonUtil.end_array);
            return sb.ToString();
        }
    }
}
