/*
 * A recursive-descent parser over one string with a single forward-moving cursor. ParseText builds
 * a parser, reads one value, then allows only whitespace after it. ParseValue picks object, array,
 * string or literal from the next character and otherwise falls back to number parsing.
 * ParseObject and ParseArray call back into ParseValue for nested values. Each reader leaves pos
 * just past what it consumed, and errors raised here are FormatExceptions carrying the cursor
 * position.
 */
using System;
using System.Globalization;

namespace Nature.Common.Json
{
    /// <summary>
    /// 把JSON文本解析成 JsonObject / JsonArray / String / Double / Boolean / null
    /// </summary>
    public class JsonTextParser
    {
        private readonly string text;
        /// <summary>
        /// Index of the next unread character; it only ever moves forward.
        /// </summary>
        private int pos;

        /// <summary>
        /// Private, so a parser exists only inside ParseText and is used for one text.
        /// </summary>
        private JsonTextParser(string text)
        {
            this.text = text;
        }

        public static object ParseText(string text)
        {
            if (text == null)
            {
                throw new FormatException("JsonTextParser: 文本为空");
            }
            JsonTextParser parser = new JsonTextParser(text);
            object value = parser.ParseValue();
            // Trailing whitespace is allowed, but anything else left over fails: for {"a":1}x the
            // cursor stops at x and the extra-characters error is thrown.
            parser.SkipWhiteSpace();
            if (parser.pos < text.Length)
            {
                throw parser.Error("多余的字符");
            }
            return value;
        }

        private object ParseValue()
        {
            // For empty or all-whitespace text the cursor is already at the end, so parsing stops
            // here with the unexpected-end error.
            SkipWhiteSpace();
            if (pos >= text.Length)
            {
                throw Error("文本意外结束");
            }
            char c = text[pos];
            if (c == JsonUtil.begin_object)
            {
                return ParseObject();
            }
            if (c == JsonUtil.begin_array)
            {
                return ParseArray();
            }
            if (c == JsonUtil.quote)
            {
                return ParseString();
            }
            // TryWord checks only a prefix. Letters left after the word are caught later by the
            // caller's separator check or by the leftover check in ParseText.
            if (TryWord("true"))
            {
                return true;
            }
            if (TryWord("false"))
            {
                return false;
            }
            if (TryWord("null"))
            {
                return null;
            }
            // Anything else, including a stray letter, goes to ParseNumber, which rejects it when
            // no number characters follow. For {"a":tru}, TryWord fails on "tru}" and ParseNumber
            // finds 't', so nothing is read.
            return ParseNumber();
        }

        private JsonObject ParseObject()
        {
            JsonObject jo = new JsonObject();
            // Steps over the opening brace that ParseValue already saw.
            pos++;
            SkipWhiteSpace();
            if (Peek() == JsonUtil.end_object)
            {
                pos++;
                return jo;
            }
            while (true)
            {
                SkipWhiteSpace();
                // Keys must be quoted, so {a:1} fails here; a trailing comma such as {"a":1,} also
                // fails here because '}' is found instead of a quote.
                if (Peek() != JsonUtil.quote)
                {
                    throw Error("缺少属性名");
                }
                string key = ParseString();
                SkipWhiteSpace();
                Expect(JsonUtil.name_separator);
                jo.setAttribute(key, ParseValue());
                SkipWhiteSpace();
                if (Peek() == JsonUtil.value_separator)
                {
                    pos++;
                    continue;
                }
                // At the end of the text Peek gives '\0', so an unclosed {"a":1 is reported as a
                // missing '}' rather than an index error.
                Expect(JsonUtil.end_object);
                return jo;
            }
        }

        private JsonArray ParseArray()
        {
            JsonArray ja = new JsonArray();
            pos++;
            SkipWhiteSpace();
            if (Peek() == JsonUtil.end_array)
            {
                pos++;
                return ja;
            }
            while (true)
            {
                // After a comma the next value is required: in [1,] the ']' reaches ParseValue,
                // falls to ParseNumber and is rejected.
                ja.Items.Add(ParseValue());
                SkipWhiteSpace();
                if (Peek() == JsonUtil.value_separator)
                {
                    pos++;
                    continue;
                }
                Expect(JsonUtil.end_array);
                return ja;
            }
        }

        private string ParseString()
        {
            // start points at the opening quote, and the slice passed on keeps both quote marks.
            int start = pos;
            pos++;
            while (pos < text.Length && text[pos] != JsonUtil.quote)
            {
                // A backslash skips the following character too, so an escaped quote does not end
                // the string. For "a\"b" the cursor goes 1→2→4→5 and stops at the closing quote at
                // 5. A final backslash can push pos one past the end, which the check below still
                // treats as unterminated.
                pos += text[pos] == '\\' ? 2 : 1;
            }
            if (pos >= text.Length)
            {
                throw Error("字符串没有结束");
            }
            pos++;
            try
            {
                return JsonUtil.UnEscapeString(text.Substring(start, pos - start));
            }
            catch (ArgumentOutOfRangeException)
            {
                throw Error("转义字符不完整");
            }
        }

        private double ParseNumber()
        {
            int start = pos;
            // Gathers any run of these characters and leaves their order to Double.TryParse. For
            // example, -1e2 gives -100, while 1-2 is gathered whole and then rejected.
            while (pos < text.Length && "+-0123456789.eE".IndexOf(text[pos]) >= 0)
            {
                pos++;
            }
            double value;
            // Parsed with JsonUtil.CultureInfo rather than the thread's culture, so the decimal
            // separator does not depend on the machine settings.
            if (pos == start || !Double.TryParse(text.Substring(start, pos - start), NumberStyles.Float, JsonUtil.CultureInfo, out value))
            {
                throw Error("无法识别的值");
            }
            return value;
        }

        private bool TryWord(string word)
        {
            // Compares at most word.Length characters from pos; a shorter remainder at the end of
            // the text, such as "tru", does not match.
            if (String.CompareOrdinal(text, pos, word, 0, word.Length) == 0)
            {
                pos += word.Length;
                return true;
            }
            return false;
        }

        private void Expect(char c)
        {
            if (Peek() != c)
            {
                throw Error("缺少 '" + c + "'");
            }
            pos++;
        }

        private char Peek()
        {
            // Returns '\0' past the end, so callers can compare without a bounds check and Expect
            // reports the missing character.
            return pos < text.Length ? text[pos] : '\0';
        }

        private void SkipWhiteSpace()
        {
            while (pos < text.Length && Char.IsWhiteSpace(text[pos]))
            {
                pos++;
            }
        }

        /// <summary>
        /// Returns the exception instead of throwing it, so call sites write throw Error(...) and
        /// the compiler sees that the path ends.
        /// </summary>
        private FormatException Error(string message)
        {
            return new FormatException("JsonTextParser: " + message + "，位置 " + pos);
        }
    }
}
