/*
 * Runs the common library end to end. It parses a JSON object, reads and replaces values and
 * writes it back, abbreviates a list of class names, and prints a straight-line distance in
 * kilometres.
 */
using System;
using Nature.Common;
using Nature.Common.Json;

namespace JsonExample
{
    /// <summary>
    /// Nature.Common 示例：JSON解析与输出、班级名称缩写、两点距离
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            // 解析JSON文本，再写回文本
            string text = "{\"name\":\"张三\",\"score\":92.5,\"passed\":true,\"classes\":[\"一班\",\"二班\"],\"teacher\":{\"name\":\"李老师\"}}";
            JsonObject student = new JsonObject(text);
            // The indexer returns object: strings come back as string, numbers as double, and
            // nested arrays as JsonArray, hence the cast below.
            Console.WriteLine("姓名: " + student["name"]);
            Console.WriteLine("成绩: " + student["score"]);
            JsonArray classes = (JsonArray)student["classes"];
            Console.WriteLine("班级数: " + classes.Items.Count);
            // Assigning through the indexer replaces the parsed value, and ToString then writes 95
            // in place of 92.5.
            student["score"] = 95.0;
            Console.WriteLine("JSON: " + student.ToString());

            // 班级名称缩写
            string names = "2024级软件技术1小班,2024级软件技术2小班,2024级软件技术3小班,2024级软件技术5小班,2023级网络1小班";
            // Following the rules the tests pin, this prints the three consecutive 2024 classes as
            // a range, then class 5, then the 2023 class, with years cut to two digits.
            Console.WriteLine("缩写: " + ClassNameAbbreviator.AbbreviateClassNames(names));

            // 北京到上海的直线距离
            double meters = MapUtil.CalcDistance(39.9042, 116.4074, 31.2304, 121.4737);
            // The result is divided by 1000 and rounded to one decimal to show kilometres.
            Console.WriteLine("距离: " + Math.Round(meters / 1000, 1) + " km");
        }
    }
}
