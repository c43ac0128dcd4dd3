/*
 * Exercises StringUtil's static helpers: number and boolean parsing with zero on bad input,
 * fixed-width padding, date formats set through the constructor, and text, list and amount
 * formatting. The date test changes process-wide formats and restores the month-first defaults in
 * finally, so later tests see them unchanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.UtilityStandardTests
{
    public class StringUtilTests
    {
        [Fact]
        public void NumbersAreReadFromTextAndBlankOrBadTextGivesZero()
        {
            // Surrounding spaces are ignored.
            Assert.Equal(1029, StringUtil.ConvertToInt(" 1029 "));
            Assert.Equal((short)3, StringUtil.ConvertToShort("3"));
            Assert.Equal(12.5m, StringUtil.ConvertToDecimal("12.50"));
            Assert.Equal(0, StringUtil.ConvertToInt(""));
            Assert.Equal(0, StringUtil.ConvertToInt(null));
            // Blank, null and non-numeric text all give 0 rather than throwing.
            Assert.Equal(0, StringUtil.ConvertToInt("N/A"));
            Assert.Equal(7L, "7".ConvertToLongInt());
            Assert.True(StringUtil.ConvertToBool("y"));
            Assert.False(StringUtil.ConvertToBool("N"));
        }

        [Fact]
        public void FixedWidthFieldsArePaddedAndCutOnlyWhenAsked()
        {
            Assert.Equal("007", StringUtil.leftPad("7", 3, '0'));
            Assert.Equal("AB  ", StringUtil.rightPad("AB", 4));
            Assert.Equal("  ab  ", StringUtil.center("ab", 6));
            // A value longer than the width is left whole unless the last argument asks for
            // cutting. Cutting keeps the leftmost characters, so "12345" to width 3 gives "123".
            Assert.Equal("12345", StringUtil.leftPad("12345", 3, '0'));
            Assert.Equal("123", StringUtil.leftPad("12345", 3, '0', true));
            // Each digit run is padded separately: "7" becomes "007" and "10" becomes "010".
            Assert.Equal("A007B010", StringUtil.PadNumbers("A7B10", 3));
        }

        [Fact]
        public void DatesFollowTheFormatsSetAtStartAndMinValueIsBlank()
        {
            // The constructor sets the date format, separator, date-time format and Canadian
            // jurisdictions for all callers; the instance itself is discarded.
            new StringUtil("dd/MM/yyyy", "/", "dd/MM/yyyy hh:mm:ss tt", new[] { "ON", "QC" });
            try
            {
                DateTime date = StringUtil.ConvertToDateTime("25/12/2024");
                Assert.Equal(new DateTime(2024, 12, 25), date);
                Assert.Equal("25/12/2024", StringUtil.DateToString(date));
                // DateTime.MinValue prints as empty, and unparseable text reads back as MinValue.
                Assert.Equal(string.Empty, StringUtil.DateToString(DateTime.MinValue));
                Assert.Equal(DateTime.MinValue, StringUtil.ConvertToDateTime("not a date"));
                Assert.True(StringUtil.isDateInFormat("25/12/2024"));
                // Under dd/MM/yyyy, 25 is not a valid month.
                Assert.False(StringUtil.isDateInFormat("12/25/2024"));
                // Jurisdiction matching ignores case.
                Assert.True(StringUtil.IsCanadianJur("on"));
                Assert.Equal("K1A 0B1", StringUtil.convertZipCode("K1A0B1", "ON"));
            }
            finally
            {
                new StringUtil("MM/dd/yyyy", "/", "MM/dd/yyyy hh:mm:ss tt", new string[0]);
            }
        }

        [Fact]
        public void TextTestsAndListsForQueriesAndLogs()
        {
            Assert.True(StringUtil.equalsIgnoreCaseOr("rwc", "AAC", "RWC"));
            Assert.False(StringUtil.equalsIgnoreCase(null, ""));
            Assert.True(StringUtil.isBlank("  "));
            Assert.True("x".isNotBlank());
            Assert.Equal("'P','C'", StringUtil.getCommaSeparatedStringFromArray(new[] { "P", "C" }));
            // Each pair is written as key-value#, with a null value left empty.
            Assert.Equal("a-1#b-#", StringUtil.GiveStringOfParas(new Dictionary<string, object> { { "a", 1 }, { "b", null } }));
            // Set so the separators do not depend on the machine's culture.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Assert.Equal("$1,234,567.50", StringUtil.amtToString(1234567.5m, true));
        }
    }
}
