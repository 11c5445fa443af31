/*
 * Shortens a comma-separated list of class names shaped as four-digit year, 级, major, number, 小班
 * by writing each year-and-major prefix once per run of consecutive numbers. AbbreviateClassNames
 * splits and trims the input, parses each name, and collects numbers under a key made of the
 * year's last two digits plus the major. It then sorts each group and passes it to
 * GetNumberRanges, which folds consecutive numbers into NumberRange pairs that are formatted back
 * into names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Nature.Common
{
    public class ClassNameAbbreviator
    {
     

        /// <summary>
        /// Example: "2024级软件1小班, 2024级软件2小班,2024级软件3小班,2024级软件5小班" becomes "24级软件1-3小班,24级软件5小班".
        /// </summary>
        public static string AbbreviateClassNames(string input)
        {
            if (string.IsNullOrEmpty(input))
                return string.Empty;

            // 分割输入的班级名称
            string[] classNames = input.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            List<string> trimmedClassNames = new List<string>();

            foreach (string className in classNames)
            {
                string trimmed = className.Trim();
                if (!string.IsNullOrEmpty(trimmed))
                    trimmedClassNames.Add(trimmed);
            }

            // Input made only of commas and spaces ends here with an empty string.
            if (trimmedClassNames.Count == 0)
                return string.Empty;

            // 解析班级名称，按年级和专业分组
            Dictionary<string, List<int>> groupedClasses = new Dictionary<string, List<int>>();
            
            foreach (string className in trimmedClassNames)
            {
                // 解析班级名称格式：YYYY级专业名+序号班
                // 例如：2024级计算机应用与软件技术1小班
                Match match = Regex.Match(className, @"^(\d{4})级(.+?)(\d+)小班$");
                
                // Names that don't fit the pattern are dropped and don't appear in the output.
                // Because the major is matched lazily, the trailing digits before 小班 all go to the
                // number, so "软件12小班" gives major "软件" and number 12.
                if (match.Success)
                {
                    string year = match.Groups[1].Value.Substring(2); // 取年份后两位
                    string major = match.Groups[2].Value;
                    // A digit run too long for an int makes int.Parse throw an OverflowException.
                    int number = int.Parse(match.Groups[3].Value);
                    
                    string key = year + "级" + major;
                    
                    if (!groupedClasses.ContainsKey(key))
                        groupedClasses[key] = new List<int>();
                    
                    groupedClasses[key].Add(number);
                }
            }

            // 构建缩略结果
            List<string> result = new List<string>();
            
            foreach (var group in groupedClasses)
            {
                string prefix = group.Key;
                List<int> numbers = group.Value;
                
                // 排序数字
                numbers.Sort();
                
                // 合并连续数字为范围
                List<NumberRange> ranges = GetNumberRanges(numbers);
                
                // 构建缩略字符串
                foreach (var range in ranges)
                {
                    if (range.Start == range.End)
                        result.Add(prefix + range.Start + "小班");
                    else
                        result.Add(prefix + range.Start + "-" + range.End + "小班");
                }
            }
            
            // If no name matched, result is empty and an empty string is returned.
            return string.Join(",", result.ToArray());
        }

        // 辅助方法：将数字列表转换为数字范围列表
        private struct NumberRange
        {
            public int Start;
            public int End;
            public NumberRange(int start, int end) { Start = start; End = end; }
        }
        
        /// <summary>
        /// Walks the sorted list once, extending the current range while each number is exactly one
        /// more than the last. For [1,2,3,5], 1 through 3 form a run, 5 breaks it, so the ranges
        /// are (1,3) and (5,5).
        /// </summary>
        private static List<NumberRange> GetNumberRanges(List<int> numbers)
        {
            List<NumberRange> ranges = new List<NumberRange>();
            
            if (numbers.Count == 0)
                return ranges;
                
            numbers.Sort();
            
            int rangeStart = numbers[0];
            int lastNumber = numbers[0];
            
            for (int i = 1; i < numbers.Count; i++)
            {
                if (numbers[i] == lastNumber + 1)
                {
                    // 连续数字，更新结束值
                    lastNumber = numbers[i];
                }
                else
                {
                    // 不连续，添加一个范围并开始新范围
                    ranges.Add(new NumberRange(rangeStart, lastNumber));
                    // The number that broke the run starts the next range. The range still open
                    // after the loop is added below.
                    rangeStart = numbers[i];
                    lastNumber = numbers[i];
                }
            }
            
            // 添加最后一个范围
            ranges.Add(new NumberRange(rangeStart, lastNumber));
            
            return ranges;
        }
    }
}
