/*
 * Pins how AbbreviateClassNames handles class names. It groups them by year and major in
 * first-seen order, cuts the year to two digits, sorts class numbers and merges consecutive ones
 * into ranges, and trims spaces. Names that do not fit the pattern are dropped, and null or
 * all-invalid input gives an empty string.
 */
using Nature.Common;
using Xunit;

namespace Nature.Tests
{
    public class ClassNameAbbreviatorTests
    {
        [Fact]
        public void Merges_consecutive_numbers_into_ranges_per_year_and_major()
        {
            string input = "2024级软件3小班, 2024级软件1小班,2024级软件2小班,2024级软件5小班,2023级网络1小班";

            Assert.Equal("24级软件1-3小班,24级软件5小班,23级网络1小班", ClassNameAbbreviator.AbbreviateClassNames(input));
        }

        [Fact]
        public void Drops_names_that_do_not_match_the_pattern()
        {
            // Both "软件2班" and the two-digit year "24级软件3小班" fail the pattern, so only classes 1
            // and 2 remain.
            Assert.Equal("24级软件1-2小班", ClassNameAbbreviator.AbbreviateClassNames("2024级软件1小班,软件2班,2024级软件2小班,24级软件3小班"));
            Assert.Equal("", ClassNameAbbreviator.AbbreviateClassNames("计算机一班, ,"));
            Assert.Equal("", ClassNameAbbreviator.AbbreviateClassNames(null));
        }
    }
}
