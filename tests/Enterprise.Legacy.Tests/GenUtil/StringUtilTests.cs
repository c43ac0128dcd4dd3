/*
 * Pins StringUtil's helpers: blank versus empty, null handling in trims and comparisons,
 * conversions of blank and bad text, day-first date strings, and the log form of a parameter
 * dictionary.
 */
using System;
using System.Collections.Generic;
using GenUtil.Util;
using Xunit;

namespace Enterprise.Legacy.Tests.GenUtil
{
    public class StringUtilTests
    {
        [Fact]
        public void BlankEmptyAndTrimRules()
        {
            Assert.True(StringUtil.isBlank("  "));
            // isEmpty is true only for null or "", so whitespace counts as not empty, while
            // isBlank treats it as blank.
            Assert.False(StringUtil.isEmpty("  "));
            Assert.True(StringUtil.isEmpty(null));
            Assert.Equal("", StringUtil.trimToEmpty(null));
            // trimToEmpty maps null to "", but trim returns null unchanged.
            Assert.Null(StringUtil.trim(null));
            Assert.True(" x ".isNotBlank());
        }

        [Fact]
        public void EqualsIgnoreCaseTreatsNullsApart()
        {
            Assert.True(StringUtil.equalsIgnoreCase("abc", "ABC"));
            Assert.True(StringUtil.equalsIgnoreCase(null, null));
            // equalsIgnoreCase keeps null apart from "", while isEqual below treats the two as
            // equal.
            Assert.False(StringUtil.equalsIgnoreCase(null, ""));
            // equalsIgnoreCaseOr is true when the value matches any listed value ignoring case.
            Assert.True("n".equalsIgnoreCaseOr("E", "N"));
            Assert.False(StringUtil.equalsIgnoreCaseOr("V", new[] { "E", "N" }));
            Assert.True(StringUtil.isEqual((string)null, ""));
            // Compared as numbers, so leading zeros don't matter: 007 equals 7.
            Assert.True(StringUtil.IsEqualNumericStrings("007", "7"));
        }

        [Fact]
        public void ConversionsOfBlankGiveZeroAndOfTextThrow()
        {
            // Blank text converts to 0. Surrounding spaces are trimmed before parsing, and text
            // that is not a number throws FormatException.
            Assert.Equal(0, StringUtil.ConvertToInt(" "));
            Assert.Equal(42, StringUtil.ConvertToInt(" 42 "));
            Assert.Equal(0m, StringUtil.ConvertToDecimal(DBNull.Value));
            Assert.Throws<FormatException>(() => StringUtil.ConvertToInt("4x"));
            Assert.Equal("", StringUtil.numberToString(null));
            Assert.True(StringUtil.isNumeric("0123"));
            // isNumeric accepts digits only, so the decimal point makes "12.5" fail.
            Assert.False(StringUtil.isNumeric("12.5"));
        }

        [Fact]
        public void DatesAreWrittenAndReadDayFirst()
        {
            DateTime date = new DateTime(2024, 4, 3, 14, 5, 6);
            // 3 April is written day first as "03/04/2024". The time form uses a 12-hour clock, so
            // 14:05:06 becomes "02:05:06 PM".
            Assert.Equal("03/04/2024", StringUtil.DateToString(date));
            Assert.Equal("03/04/2024 02:05:06 PM", StringUtil.DateTimeToString(date));
            Assert.Equal(date, StringUtil.ConvertToDateTime(StringUtil.DateTimeToString(date)));
            Assert.Equal(new DateTime(2024, 4, 3), StringUtil.ConvertToDateTime("03/04/2024"));
            Assert.Equal(DateTime.MinValue, StringUtil.ConvertToDateTime(""));
            // An empty string reads as DateTime.MinValue and MinValue writes as "", so an unset
            // date round-trips through "".
            Assert.Equal("", StringUtil.DateToString(DateTime.MinValue));
            Assert.True(StringUtil.isDateInFormat("31/12/2024"));
            // "12/31/2024" is refused because day-first reading would make 31 the month.
            Assert.False(StringUtil.isDateInFormat("12/31/2024"));
            Assert.False(StringUtil.isDateInRange("01/01/1700"));
            // The arguments are month then year; 2024 is a leap year, so February ends on the
            // 29th.
            Assert.Equal(new DateTime(2024, 2, 29), StringUtil.LastDayOfMonthFromDateTime(2, 2024));
        }

        [Fact]
        public void GiveStringOfParasListsEachPairForTheLog()
        {
            var paras = new Dictionary<string, object> { { "acct", 12 }, { "cd", null } };
            // Each pair is written as key-value followed by '#', with a null value shown as
            // "null".
            Assert.Equal("acct-12#cd-null#", paras.GiveStringOfParas());
        }
    }
}
