/*
 * Static helpers that turn values into JSON text and build JsonObject trees from other sources.
 * attributeToString picks a "key":value rendering from the value's runtime type name and delegates
 * to the list, array and string writers. GetJson, ConvertDataTableToJsonList, Xml2JsonTree and
 * CreateJsonByXml all fill JsonObjects through setAttribute, so their values are later serialised
 * by JsonObject.ToString. Xml2JsonTree and CreateJsonByXml recurse once per XML nesting level.
 * EscapeString and UnEscapeString are the quoting pair for string values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Globalization;

namespace Nature.Common.Json
{
    public static class JsonUtil
    {
        public const String MimeType = "application/json";

        internal const char begin_array = '[';
        internal const char end_array = ']';

        internal const char begin_object = '{';
        internal const char end_object = '}';


        internal const char name_separator = ':';
        internal const char value_separator = ',';

        internal const char quote = '\"';

        /// <summary>
        /// Ready-made success and failure response bodies.
        /// </summary>
        public static String JSONTRUE = "{\"success\":true}";

        public static String JSONFALSE = "{\"success\":false}";
        public static int MaxTextLength = -1;

        public static int MaxDepthNesting = -1;

        public static int MaxStringLength = 1024;

        /// <summary>
        /// Fixed en-US culture with user overrides disabled, so numbers always use '.' as the
        /// decimal separator whatever the server's locale.
        /// </summary>
        internal static readonly CultureInfo CultureInfo = new CultureInfo("en-US", false);

        /// <summary>
        /// Writes every string through EscapeString, e.g. ["a","b\"c"] gives ["a","b\"c"] with the
        /// inner quote backslash-escaped.
        /// </summary>
        public static string ListToString(List<string> list)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("[");
            int i = 0;
            foreach (string text in list)
            {
                if (i > 0)
                {
                    sb.Append(",");
                }
                sb.Append(EscapeString(text));
                i++;
            }
            sb.Append("]");
            return sb.ToString();
        }

        public static string JsonObjectArrayToString(JsonObject[] array)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("[");
            int i = 0;
            // Null slots are skipped entirely and the comma counter only advances on written
            // items, so [x, null, y] becomes "[x,y]" (each item followed by a newline); XML
            // conversion leaves such null slots for non-element nodes.
            foreach (object o in array)
            {
                if (o != null)
                {
                    if (i > 0)
                    {
                        sb.Append(",");
                    }
                    sb.Append(o.ToString() + "\n");
                    i++;
                }
            }
            sb.Append("] ");
            return sb.ToString();
        }


        public static string JsonObjectArrayToString(List<JsonObject> array)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("[");
            int i = 0;
            foreach (object o in array)
            {
                if (o != null)
                {
                    if (i > 0)
                    {
                        sb.Append(",");
                    }
                    sb.Append(o.ToString() + "\n");
                    i++;
                }
            }
            sb.Append("] ");
            return sb.ToString();
        }


        /// <summary>
        /// Renders one "key":value pair for JsonObject.ToString; the key is placed between quotes
        /// without passing through EscapeString.
        /// </summary>
        internal static String attributeToString(String key, object value)
        {
            StringBuilder sb = new StringBuilder();
            if (value == null)
            {
                sb.Append("\"" + key + "\":null");
                return sb.ToString();
            }
            switch (value.GetType().ToString())
            {
                case "System.Boolean":
                    // Boolean.ToString gives "True"/"False", lowered to the JSON literals
                    // true/false.
                    sb.Append("\"" + key + "\":" + value.ToString().ToLower());
                    break;
                case "System.Double":
                case "System.Decimal":
                case "System.Int32":
                case "System.Int64":
                    // Formats with the fixed culture, e.g. 3.5 becomes 3.5 rather than 3,5; Int64
                    // is handled here even though setAttribute(Object) does not accept it.
                    sb.Append("\"" + key + "\":" + ((IFormattable)value).ToString(null, CultureInfo));
                    break;
                case "Nature.Common.Json.JsonObject":
                case "Nature.Common.Json.JsonArray":
                    // Nested objects serialise recursively through their own ToString.
                    sb.Append("\"" + key + "\":" + value.ToString());
                    break;
                case "Nature.Common.Json.JsonObject[]":
                    sb.Append("\"" + key + "\":" + JsonObjectArrayToString((JsonObject[])value));
                    break;
                case "System.Collections.Generic.List`1[Nature.Common.Json.JsonObject]":
                    sb.Append("\"" + key + "\":" + JsonObjectArrayToString((List<JsonObject>)value));
                    break;
                case "System.Collections.Generic.List`1[System.String]":
                    sb.Append("\"" + key + "\":" + JsonUtil.ListToString((List<string>)value));
                    break;
                default:
                    // Strings, DateTime and any other type are written as their ToString() text,
                    // quoted and escaped.
                    sb.Append("\"" + key + "\":" + EscapeString(value.ToString()));
                    break;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Copies each public property value through setAttribute(Object), so a property whose
        /// runtime type is not on that method's list, e.g. long or an enum, throws FormatException;
        /// a null obj fails at GetType.
        /// </summary>
        public static JsonObject GetJson(Object obj)
        {
            JsonObject jo = new JsonObject();
            Type ty = obj.GetType();
            System.Reflection.PropertyInfo[] pInfo = ty.GetProperties();
            foreach (System.Reflection.PropertyInfo p in pInfo)
            {
                Object o = p.GetValue(obj, null);
                jo.setAttribute(p.Name, o);
            }
            return jo;
        }

        /// <summary>
        /// 把DataTale对象转换成JSON List对象
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static List<JsonObject> ConvertDataTableToJsonList(System.Data.DataTable dt)
        {
            // One JsonObject per row, keyed by column name, in row order.
            List<JsonObject> list = new List<JsonObject>();
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                JsonObject jo = new JsonObject();
                foreach (System.Data.DataColumn dc in dt.Columns)
                {
                    // Database nulls become stored nulls and serialise as null.
                    if (dr[dc] == DBNull.Value)
                    {
                        Object nullData = null;
                        jo.setAttribute(dc.ColumnName, nullData);
                    }
                    else
                    {
                        switch (dc.DataType.ToString())
                        {
                            case "System.DateTime":
                                // Dates are stored as text in the fixed "yyyy-MM-dd HH:mm:ss"
                                // form, so they are quoted in the output.
                                jo.setAttribute(dc.ColumnName, ((DateTime)dr[dc]).ToString(@"yyyy-MM-dd HH:mm:ss"));
                                break;
                            case "System.Decimal":
                                jo.setAttribute(dc.ColumnName, Convert.ToDecimal(dr[dc]));
                                break;
                            case "System.Int32":
                                // Int32 and Int64 values bind to the Double overload of
                                // setAttribute and are stored as double; Decimal has no implicit
                                // double conversion and goes through the Object overload.
                                jo.setAttribute(dc.ColumnName, Convert.ToInt32(dr[dc]));
                                break;
                            case "System.Int64":
                                jo.setAttribute(dc.ColumnName, Convert.ToInt64(dr[dc]));
                                break;
                            case "System.Boolean":
                                jo.setAttribute(dc.ColumnName, Convert.ToBoolean(dr[dc]));
                                break;
                            case "System.Double":
                                jo.setAttribute(dc.ColumnName, Convert.ToDouble(dr[dc]));
                                break;

                            default:
                                // Every other column type becomes its ToString() text.
                                jo.setAttribute(dc.ColumnName, dr[dc].ToString());
                                break;
                        }
                    }

                }
                list.Add(jo);
            }
            return list;
        }

        /// <summary>
        /// 把非递归的Xml转换成json
        /// </summary>
        /// <param name="strXml"></param>
        /// <param name="keyId"></param>
        /// <param name="keyText"></param>
        /// <returns></returns>
        public static JsonObject[] Xml2JsonTree(string strXml, string keyId, string keyText)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // A null resolver stops LoadXml from fetching external DTDs or entities.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(strXml);
            JsonObject jo;
            int i = 0;
            // Sized to all child nodes, including text and comments, but only elements are written
            // and packed from index 0, so trailing slots can stay null; serialisation skips them.
            JsonObject[] menu = new JsonObject[xmlDoc.DocumentElement.ChildNodes.Count];
            foreach (XmlNode myNode in xmlDoc.DocumentElement.ChildNodes)
            {
                String strId, strText;
                if (myNode.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                jo = new JsonObject();
                XmlNode idNode = myNode.Attributes.GetNamedItem(keyId);
                XmlNode textNode = myNode.Attributes.GetNamedItem(keyText);
                // A missing id attribute gives "-1", so the node id becomes "content--1"; a
                // missing text attribute gives a fixed placeholder name.
                if (idNode == null)
                {
                    strId = "-1";
                }
                else
                {
                    strId = idNode.Value;
                }
                if (textNode == null)
                {
                    strText = "未知名称";
                }
                else
                {
                    strText = textNode.Value;
                }

                jo.setAttribute("id", "content-" + strId);
                jo.setAttribute("text", strText);
                // Any child node, including plain text, marks the node as a branch.
                if (myNode.ChildNodes.Count > 0)
                {
                    jo.setAttribute("leaf", false);
                    jo.setAttribute("singleClickExpand", true);
                    // Recurses by reparsing the child's own XML, so its child elements become this
                    // node's children; for example, <item id="3"><sub id="4"/></item> yields a
                    // node "content-3" with leaf false and one child "content-4" with leaf true.
                    jo.setAttribute(ChildrenName, JsonUtil.Xml2JsonTree(myNode.OuterXml, keyId, keyText));
                }
                else
                {
                    jo.setAttribute("leaf", true);

                }
                menu[i] = jo;
                i++;
            }
            return menu;
        }

        internal const String ChildrenName = "children";
        /// <summary>
        /// Parses the text with external resolution disabled, then converts its root element; parse
        /// errors propagate to the caller.
        /// </summary>
        public static JsonObject CreateJsonByXml(String strXml)
        {
            try
            {
                XmlDocument mvarDoc = new XmlDocument();
                mvarDoc.XmlResolver = null;
                mvarDoc.LoadXml(strXml);
                return CreateJsonByXml(mvarDoc);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static JsonObject CreateJsonByXml(XmlDocument doc)
        {
            if (doc == null)
                return null;
            return CreateJsonByXml(doc.DocumentElement);
        }

        /// <summary>
        /// Copies every XML attribute as a string value; the element's name and text content are
        /// not kept.
        /// </summary>
        public static JsonObject CreateJsonByXml(XmlElement ele)
        {
            if (ele == null)
                return null;
            JsonObject jo = new JsonObject();
            foreach (XmlAttribute xa in ele.Attributes)
            {
                jo.setAttribute(xa.Name, xa.Value);
            }
            if (ele.ChildNodes.Count > 0)
            {
                // One slot per child node: non-element children such as text or comments convert
                // to null through the "as" cast, and those nulls are dropped when the array is
                // serialised.
                JsonObject[] jch = new JsonObject[ele.ChildNodes.Count];
                int i = 0;
                foreach (XmlNode xn in ele.ChildNodes)
                {
                    jch[i] = CreateJsonByXml(xn as XmlElement);
                    i++;
                }
                jo.setAttribute(ChildrenName, jch);
            }
            return jo;
        }


        internal static string EscapeNonPrintCharacter(char c)
        {
            string r = "\\u";

            int n = c;
            r += (n.ToString("x4"));

            return r;
        }

        // Escape string, need add quote
        internal static string EscapeString(String text)
        {
            // Wraps the text in quotes and escapes it one character at a time; a null text throws.
            StringBuilder sb = new StringBuilder();

            // add quote
            sb.Append(JsonUtil.quote);

            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if(c == '\"')
                    sb.Append("\\\"");
                else if (c == '\\')
                    sb.Append("\\\\");
                else if (c == '\b')
                    sb.Append("\\b");
                else if (c == '\f')
                    sb.Append("\\f");
                else if (c == '\n')
                    sb.Append("\\n");
                else if (c == '\r')
                    sb.Append("\\r");
                else if (c == '\t')
                    sb.Append("\\t");
                else if (Char.IsLetterOrDigit (c))
                    sb.Append(c);
                else if (Char.IsPunctuation(c))
                    sb.Append(c);
                else if (Char.IsSeparator(c))
                    sb.Append(c);
                else if (Char.IsWhiteSpace(c))
                    sb.Append(c);
                else if (Char.IsSymbol(c))
                    sb.Append(c);
                else
                    sb.Append(EscapeNonPrintCharacter(c));
            }

            // add quote
            sb.Append(JsonUtil.quote);
            return sb.ToString();
        }

        // UnEscape string, need remove quote
        internal static string UnEscapeString(string text)
        {

            // Trims, then drops at most one leading and one trailing quote before decoding.
            text = text.Trim();
            if (text.StartsWith("\""))
            {
                text = text.Remove(0, 1);
            }
            if (text.EndsWith("\""))
            {
                text = text.Remove(text.Length - 1, 1);
            }

            StringBuilder sb = new StringBuilder();
            try
            {
                // The index is advanced inside the loop to consume each escape's extra characters.
                for (int i = 0; i < text.Length; i++)
                {
                    char c = text[i];
                    if (c == '\\')
                    {
                        i++;
                        if (text[i] == 'u' || text[i] == 'U')
                        {
                            char b = (char)int.Parse(text.Substring(i + 1, 4), System.Globalization.NumberStyles.HexNumber);
                            i += 4;
                            sb.Append(b);
                        }
                        else if (text[i] == 'n')
                        {
                            sb.Append('\n');
                        }
                        else if (text[i] == 'r')
                        {
                            sb.Append('\r');
                        }
                        else if (text[i] == 't')
                        {
                            sb.Append('\t');
                        }
                        else if (text[i] == 'f')
                        {
                            sb.Append('\f');
                        }
                        else if (text[i] == 'b')
                        {
                            sb.Append('\b');
                        }
                        else if (text[i] == '\\')
                        {
                            sb.Append('\\');
                        }
                        else if (text[i] == '/')
                        {
                            sb.Append('/');
                        }
                        else if (text[i] == '\"')
                        {
                            sb.Append('\"');
                        }
                        else
                        {
                            // Any other escaped character aborts with its position; a lone
                            // backslash at the end throws IndexOutOfRangeException from text[i].
                            throw new FormatException("Unrecognized escape sequence '\\" + text[i] + "' in position: " + i + ".");
                        }
                    }
                    else
                    {
                        sb.Append(c);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return sb.ToString();
        }
    }

}
