/*
 * Checks Util's text for an error code and its conversion between Gregorian and Shamsi dates in
 * both directions. Each date case uses 21 March 2023, which is 1402/01/01.
 */
using System;
using Xunit;
using ZaldaRio;

namespace Security.Tests
{
    public class UtilTests
    {
        [Fact]
        public void ErrorPrint_GivesTheCodesText()
        {
            Assert.Equal("شماره پورت درست نیست", Util.ErrorPrint(1));
            Assert.Equal("خطایی رخ نداده است", Util.ErrorPrint(9));
        }

        [Fact]
        public void ConvertGregorian2Shamsi_WritesThePersianDate()
        {
            Assert.Equal("1402/01/01", Util.ConvertGregorian2Shamsi(new DateTime(2023, 3, 21)));
            // Passing true gives day/month/year order.
            Assert.Equal("01/01/1402", Util.ConvertGregorian2Shamsi(new DateTime(2023, 3, 21), true));
            // A null date gives an empty string.
            Assert.Equal("", Util.ConvertGregorian2Shamsi(null));
        }

        [Fact]
        public void ConvertShamsi2Gregorian_ReadsThePersianDate()
        {
            Assert.Equal("2023-03-21T00:00:00", Util.ConvertShamsi2Gregorian("1402/01/01"));
            Assert.Equal("2023-03-21T00:00:00", Util.ConvertShamsi2Gregorian("1402-01-01"));
            // Month 13 does not exist, so the result is an empty string rather than a thrown
            // error.
            Assert.Equal("", Util.ConvertShamsi2Gregorian("1402/13/01"));
        }
    }
}
