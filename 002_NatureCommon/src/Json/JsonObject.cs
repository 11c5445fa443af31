/*
 * Stores one JSON object as a string-keyed dictionary of values and serialises it back to JSON
 * text. The text constructor hands parsing to JsonTextParser and takes over the parsed object's
 * dictionary. The setAttribute overloads insert or overwrite a key. The Object overload checks the
 * runtime type against a fixed list of names; the typed overloads store without checking. ToString
 * writes each entry through JsonUtil.attributeToString, so the set of types that serialise
 * correctly is decided there.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;

namespace Nature.Common.Json
{
    /// <summary>
    /// is the base class for  translate javaScript data into CSharpObject. i.e. JSON format
    /// </summary>
    /// 
    public class JsonObject
    {
        /// <summary>
        /// Key to value store behind every accessor; values are strings, booleans, numbers,
        /// DateTime, nested JsonObject/JsonArray, arrays or lists, or null.
        /// </summary>
        protected Dictionary<string, Object> attributes;

        /// <summary>
        /// Assigning this swaps the whole store, and the dictionary is shared with the caller
        /// rather than copied; assigning null makes every later member throw.
        /// </summary>
        public Dictionary<string, Object> Attributes
        {
            get { return attributes; }
            set { attributes = value; }
        }
        /// <summary>
        /// create empty  JsonObject
        /// </summary>
        public JsonObject()
        {
            attributes = new Dictionary<string, object>();
        }
        /// <summary>
        /// pase the JSON text and convert  it into a JsonObject
        /// </summary>
        /// <param name="text">JSON text,it is should start with the "{"  and End With the "}"</param>
        public JsonObject(string text)
        {
            // Starts empty so that null or "" text, or a parse result that is not a JsonObject,
            // leaves a usable empty object.
            attributes = new Dictionary<string, object>();
            if (!String.IsNullOrEmpty(text))
            {
                // The "as" cast yields null for any other parse result, for example an array or a
                // scalar, and that case falls through to the empty dictionary.
                JsonObject jo = JsonTextParser.ParseText(text) as JsonObject;
                if (jo == null)
                {
                    attributes = new Dictionary<string, object>();
                }
                else
                {

                    // Takes the parsed object's dictionary by reference instead of copying its
                    // entries.
                    this.attributes = jo.attributes;
                }
            }
        }
        /// <summary>
        /// get attributes count
        /// </summary>
        public int Count { get { return attributes.Count; } }

        /// <summary>
        /// 获取所有的key
        /// </summary>
        public Dictionary<string, object>.KeyCollection Keys { get { return attributes.Keys; } }
        /// <summary>
        /// 获取所有的value
        /// </summary>
        public Dictionary<string, object>.ValueCollection Values { get { return attributes.Values; } }

        public bool ContainsKey(string key)
        {
            return attributes.ContainsKey(key);
        }
        /// <summary>
        /// 重载下标运算符返回属性值
        /// </summary>
        /// <param name="name"></param>
        public object this[string name]
        {
            // The value is typed object, so the setter binds to the Object overload and the type
            // whitelist applies; an unsupported type throws FormatException.
            set { setAttribute(name, value); }
            get { return getAttribute(name); }
        }

        /// <summary>
        /// Each overload upserts: Dictionary.Add would throw ArgumentException on an existing key,
        /// so the key is checked first and an existing entry is overwritten.
        /// </summary>
        public void setAttribute(String key, String value)
        {
            if (attributes.ContainsKey(key))
            {
                attributes[key] = value;
            }
            else
            {
                attributes.Add(key, value);
            }
        }

        public void setAttribute(String key, Boolean value)
        {
            if (attributes.ContainsKey(key))
            {
                attributes[key] = value;
            }
            else
            {
                attributes.Add(key, value);
            }
        }
        public void setAttribute(String key, List<String> value)
        {
            if (attributes.ContainsKey(key))
            {
                attributes[key] = value;
            }
            else
            {
                attributes.Add(key, value);
            }
        }

        /// <summary>
        /// Callers passing int or long bind here at compile time, because double is the better
        /// conversion target than object, so those values are stored as Double.
        /// </summary>
        public void setAttribute(String key, Double value)
        {
            if (attributes.ContainsKey(key))
            {
                attributes[key] = value;
            }
            else
            {
                attributes.Add(key, value);
            }
        }

        public void setAttribute(String key, JsonObject value)
        {
            if (attributes.ContainsKey(key))
            {
                attributes[key] = value;
            }
            else
            {
                attributes.Add(key, value);
            }
        }

        public void setAttribute(String key, JsonObject[] array)
        {
            if (attributes.ContainsKey(key))
            {
                attributes[key] = array;
            }
            else
            {
                attributes.Add(key, array);
            }
        }

        public void setAttribute(String key, DateTime time)
        {
            if (attributes.ContainsKey(key))
            {
                attributes[key] = time;
            }
            else
            {
                attributes.Add(key, time);
            }
        }
        /// <summary>
        /// Untyped entry point, used by the indexer, GetJson and XML conversion; unlike the typed
        /// overloads it checks what it stores.
        /// </summary>
        public void setAttribute(String key, Object value)
        {
            /**检测value的类型*/
            if (value == null)
            {
                if (attributes.ContainsKey(key))
                {
                    attributes[key] = value;
                }
                else
                {
                    attributes.Add(key, value);
                }
                return;
            }

            // The full runtime type name must match exactly, so subclasses and other generic lists
            // are rejected; for example, List<int> gives
            // "System.Collections.Generic.List`1[System.Int32]" and throws.
            switch (value.GetType().ToString())
            {
                case "System.String":
                case "System.Boolean":
                case "System.Double":
                case "System.Decimal":
                case "System.Int32":
                case "Nature.Common.Json.JsonObject":
                case "Nature.Common.Json.JsonArray":
                case "Nature.Common.Json.JsonObject[]":
                case "System.Collections.Generic.List`1[Nature.Common.Json.JsonObject]":
                case "System.Collections.Generic.List`1[System.String]":
                case "System.DateTime":
                    if (attributes.ContainsKey(key))
                    {
                        attributes[key] = value;
                    }
                    else
                    {
                        attributes.Add(key, value);
                    }
                    break;
                default:
                    throw new FormatException("JsonObject:setAttribute  illegal type of Attribute! " + value.GetType().ToString());
            }
        }
        /// <summary>
        /// A missing key and a key stored with null both return null; use ContainsKey to tell them
        /// apart.
        /// </summary>
        public object getAttribute(String key)
        {
            if (attributes.ContainsKey(key))
            {
                return attributes[key];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Removing an absent key is a no-op.
        /// </summary>
        public void removeAttribute(String key)
        {
            attributes.Remove(key);
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            if (attributes.Count == 0)
            {
                // An empty object serialises as the literal null, not "{}".
                return "null";
            }
            sb.Append("{");
            int i = 0;
            // Pairs are joined by commas; the counter suppresses the comma before the first pair.
            foreach (object key in attributes.Keys)
            {
                if (i > 0)
                {
                    sb.Append(",");
                }
                sb.Append(JsonUtil.attributeToString(key.ToString(), attributes[key.ToString()]));
                i++;
            }
            // The closing brace is followed by two spaces, which end up inside any enclosing JSON
            // text.
            sb.Append("}  ");
            return sb.ToString();
        }
    }
}
