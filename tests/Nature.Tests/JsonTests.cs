/*
 * Round-trips JSON through JsonObject, JsonTextParser and ToString. It checks that values keep
 * their types (numbers as double, literals as bool, null as a present key) and that escapes
 * survive both ways. It also checks that malformed text raises FormatException and that JsonUtil
 * converts lists, anonymous objects, DataTables and XML. One test runs under a comma-decimal
 * culture to show numbers are still written with a point.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Threading;
using Nature.Common.Json;
using Xunit;

namespace Nature.Tests
{
    public class JsonTests
    {
        [Fact]
        public void Parses_nested_text_and_writes_it_back_to_the_same_values()
        {
            // Spaces around colons and commas, a null, an exponent and a nested empty array all
            // appear in one text.
            string text = "{ \"name\" : \"张三\", \"score\":92.5, \"ok\":true, \"none\":null, \"tags\":[\"a\", -1e2, false, {\"x\":[]}], \"inner\":{\"k\":\"v\"} }";

            JsonObject parsed = new JsonObject(text);
            // Parsing the written text again lets every assertion below check the round trip as
            // well as the first parse.
            JsonObject again = new JsonObject(parsed.ToString());

            foreach (JsonObject jo in new[] { parsed, again })
            {
                Assert.Equal("张三", jo["name"]);
                Assert.Equal(92.5, jo["score"]);
                Assert.Equal(true, jo["ok"]);
                // A null value keeps its key, so ContainsKey is true while the lookup gives null.
                Assert.True(jo.ContainsKey("none"));
                Assert.Null(jo["none"]);
                List<object> tags = ((JsonArray)jo["tags"]).Items;
                // -1e2 comes back as the double -100.0.
                Assert.Equal(new object[] { "a", -100.0, false }, tags.GetRange(0, 3));
                Assert.Empty(((JsonArray)((JsonObject)tags[3])["x"]).Items);
                Assert.Equal("v", ((JsonObject)jo["inner"])["k"]);
            }
        }

        [Fact]
        public void Top_level_arrays_and_scalars_parse_to_their_types()
        {
            JsonArray array = (JsonArray)JsonTextParser.ParseText(" [1, \"2\", [true]] ");
            Assert.Equal(3, array.Items.Count);
            // Written back with no spaces, and the double 1 is written as "1".
            Assert.Equal("[1,\"2\",[true]]", array.ToString());
            Assert.Equal(12.5, JsonTextParser.ParseText("12.5"));
            Assert.Equal(false, JsonTextParser.ParseText("false"));
            Assert.Null(JsonTextParser.ParseText("null"));
        }

        [Fact]
        public void Escapes_are_read_and_written_back()
        {
            JsonObject jo = new JsonObject("{\"s\":\"a\\\"b\\\\c\\n\\u4e2d\\/\"}");

            Assert.Equal("a\"b\\c\n中/", jo["s"]);
            Assert.Equal("a\"b\\c\n中/", new JsonObject(jo.ToString())["s"]);
        }

        [Theory]
        [InlineData("{\"a\":1")]
        [InlineData("{\"a\" 1}")]
        [InlineData("{a:1}")]
        [InlineData("{\"a\":1}x")]
        [InlineData("[1,]")]
        [InlineData("{\"a\":tru}")]
        [InlineData("\"abc")]
        [InlineData("\"\\u12\"")]
        [InlineData("\"\\q\"")]
        [InlineData("")]
        public void Malformed_text_throws_FormatException(string text)
        {
            Assert.Throws<FormatException>(() => JsonTextParser.ParseText(text));
        }

        [Fact]
        public void Lists_objects_and_tables_convert_to_json()
        {
            // A quote inside a list item is escaped as \".
            Assert.Equal("[\"a\",\"b\\\"c\"]", JsonUtil.ListToString(new List<string> { "a", "b\"c" }));
            Assert.Equal("x", JsonUtil.GetJson(new { Name = "x", Count = 2 })["Name"]);

            DataTable table = new DataTable();
            table.Columns.Add("when", typeof(DateTime));
            table.Columns.Add("count", typeof(int));
            table.Columns.Add("note", typeof(string));
            table.Rows.Add(new DateTime(2024, 5, 6, 7, 8, 9), 3, DBNull.Value);
            JsonObject row = JsonUtil.ConvertDataTableToJsonList(table)[0];

            // The DateTime cell is written as yyyy-MM-dd HH:mm:ss. The int cell reads back as the
            // double 3.0, and DBNull becomes a present key holding null.
            Assert.Equal("2024-05-06 07:08:09", row["when"]);
            Assert.Equal(3.0, row["count"]);
            Assert.True(row.ContainsKey("note"));
            Assert.Null(row["note"]);
        }

        [Fact]
        public void Xml_converts_to_a_menu_tree_and_to_an_object()
        {
            // Ids are prefixed with "content-", and a nested element makes its parent a non-leaf
            // with a children array. A missing id gives "content--1" and a missing text gives
            // "未知名称".
            JsonObject[] menu = JsonUtil.Xml2JsonTree("<menu><item id=\"1\" text=\"A\"><sub id=\"2\" text=\"B\"/></item><item/></menu>", "id", "text");

            Assert.Equal("content-1", menu[0]["id"]);
            Assert.Equal(false, menu[0]["leaf"]);
            JsonObject child = ((JsonObject[])menu[0]["children"])[0];
            Assert.Equal("content-2", child["id"]);
            Assert.Equal(true, child["leaf"]);
            Assert.Equal("content--1", menu[1]["id"]);
            Assert.Equal("未知名称", menu[1]["text"]);

            // Attributes become string values, and child elements are gathered into a JsonObject[]
            // under "children".
            JsonObject root = JsonUtil.CreateJsonByXml("<root a=\"1\"><c b=\"2\"/></root>");
            Assert.Equal("1", root["a"]);
            Assert.Equal("2", ((JsonObject[])root["children"])[0]["b"]);
        }

        [Fact]
        public void Xml_text_and_comment_nodes_are_skipped()
        {
            JsonObject[] menu = JsonUtil.Xml2JsonTree("<menu><!-- 菜单 --><item id=\"1\" text=\"A\"><sub id=\"2\"/>说明</item></menu>", "id", "text");
            Assert.Equal("content-1", menu[0]["id"]);
            Assert.Equal("content-2", ((JsonObject[])menu[0]["children"])[0]["id"]);

            JsonObject root = JsonUtil.CreateJsonByXml("<root>文字<c b=\"2\"/><!-- 注释 --></root>");
            // The exact text pins the spaces and newline that ToString writes around an
            // object-array value; changing that spacing breaks this test.
            Assert.Equal("{\"children\":[{\"b\":\"2\"}  \n] }  ", root.ToString());
        }

        [Fact]
        public void Numbers_are_written_with_a_point_whatever_the_culture()
        {
            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            // de-DE writes decimals with a comma. The thread culture is restored in finally, so
            // later tests keep their own.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                JsonObject jo = new JsonObject();
                jo.setAttribute("score", 92.5);
                jo.setAttribute("price", 1.25m);

                Assert.Equal(92.5, new JsonObject(jo.ToString())["score"]);
                // A decimal value must also be written with a point and read back as the double
                // 1.25.
                Assert.Equal(1.25, new JsonObject(jo.ToString())["price"]);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }
    }
}
