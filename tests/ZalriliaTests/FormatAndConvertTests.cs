/*
 * Checks the static helpers that parse date and time strings, format rates, supply sort and
 * equality comparers, and turn Chinese and full-width text into spelling keys.
 */
using System;
using System.Globalization;
using System.Threading;
using Xunit;
using Zalrilia.Apis.Data;

namespace ZalriliaTests
{
    public class FormatAndConvertTests
    {
        [Fact]
        public void TimeAndDateStringsBecomeDateTimes()
        {
            var day = new DateTime(2026, 12, 11, 23, 59, 59);
            // A six-digit HHmmss string takes its date from the given day, and the day's own time
            // is dropped.
            Assert.Equal(new DateTime(2026, 12, 11, 9, 30, 5), FormatHelper.DateTimeFromTimeString("093005", day));
            // With the bool overload no date is supplied, so the result keeps DateTime's first day
            // and only the hour is set.
            Assert.Equal(new DateTime(1, 1, 1, 14, 0, 0), FormatHelper.DateTimeFromTimeString("14", false));
            Assert.Equal(new DateTime(2024, 3, 15, 16, 8, 0), FormatHelper.DateTimeFromString("202403151608"));
            // Missing month and day default to 1.
            Assert.Equal(new DateTime(2024, 1, 1), FormatHelper.DateTimeFromString("2024"));
            // An impossible date falls back to the minimum rather than throwing.
            Assert.Equal(DateTime.MinValue, FormatHelper.DateTimeFromString("20230230"));
            // Unlike DateTimeFromString, an out-of-range hour (25 here) throws instead of falling
            // back.
            Assert.Throws<ArgumentOutOfRangeException>(() => FormatHelper.DateTimeFromTimeString("256000", false));
        }

        [Fact]
        public void RatesAndComparersFollowTheViewsRules()
        {
            var saved = Thread.CurrentThread.CurrentCulture;
            // The culture is pinned so the decimal separator is '.', then restored in finally so
            // other tests keep theirs.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                Assert.Equal("1.50", FormatHelper.RateToString(1.5m, false));
                Assert.Equal("1.50 %", FormatHelper.RateToString(1.5m, true));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
            var prices = new System.Collections.Generic.List<decimal> { 1m, 3m, 2m };
            prices.Sort(FormatHelper.DecimalDescComparer);
            Assert.Equal(new[] { 3m, 2m, 1m }, prices);
            // Case is ignored when matching codes.
            Assert.True(FormatHelper.StringEqualityComparer.Equals("hsbc", "HSBC"));
        }

        [Fact]
        public void SpellingKeysComeFromChineseInitialsAndHalfWidthText()
        {
            // Each Chinese character gives its initial in lower case, and the space is dropped.
            Assert.Equal("zgpa", ConvertHelper.GetPinYinFromChsWord("中国 平安"));
            // Full-width letters and the ideographic space are converted, the space is dropped and
            // the letter case is kept.
            Assert.Equal("HSBC0005", ConvertHelper.GetPinYinFromChsWord("ＨＳＢＣ　0005"));
            // ToHalfAngle keeps the space, as an ASCII space.
            Assert.Equal("A1 b", ConvertHelper.ToHalfAngle("Ａ１　ｂ"));
        }
    }
}
