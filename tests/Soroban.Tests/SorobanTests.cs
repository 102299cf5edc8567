/*
 * Tests the board's arithmetic without any window. Numbers that don't fit the integer or decimal
 * rods are refused, and so is a subtrahend larger than the value. Both refusals are
 * IndexOutOfRangeException with a message from the resources. Carries and borrows move across
 * rods, and the value reads without trailing zeros.
 */
using System;
using Xunit;

namespace Soroban.Tests
{
    public class SorobanTests
    {
        [Fact]
        public void NumbersOffEitherEndOrTooLargeASubtrahendAreRefused()
        {
            // Five rods, unit point 3: three integer rods and two decimal rods.
            var soroban = new Soroban(5, 3);
            // 1234 needs four integer rods but there are three; 0.001 needs three decimal rods but
            // there are two, whether added or subtracted.
            Assert.Equal(Messages.Overflow, Assert.Throws<IndexOutOfRangeException>(() => soroban.Add("1234")).Message);
            Assert.Equal(Messages.Overflow, Assert.Throws<IndexOutOfRangeException>(() => soroban.Add("0.001")).Message);
            Assert.Equal(Messages.Overflow, Assert.Throws<IndexOutOfRangeException>(() => soroban.Subtract("0.001")).Message);
            soroban.Add("999.5");
            // 999.5 + 1 = 1000.5 would need a fourth integer rod.
            Assert.Equal(Messages.Overflow, Assert.Throws<IndexOutOfRangeException>(() => soroban.Add("1")).Message);
            // 1000 exceeds 999.5, which gives a different message from an overflow.
            Assert.Equal(Messages.SubtrahendIsTooLarge, Assert.Throws<IndexOutOfRangeException>(() => soroban.Subtract("1000")).Message);
        }

        [Fact]
        public void CarriesAndBorrowsCrossRodsAndTheValueReadsFromTheUnitPoint()
        {
            // Six rods with unit point 3 give three integer rods and three decimal rods.
            var soroban = new Soroban(6, 3);
            soroban.Add("99.99");
            // 99.99 + 0.01 carries through four rods and reads as "100", without decimal zeros.
            soroban.Add("0.01");
            Assert.Equal("100", soroban.ToString());
            // 100 − 0.5 borrows back across the rods to give 99.5.
            soroban.Subtract("0.5");
            Assert.Equal("99.5", soroban.ToString());
            soroban.Subtract("99.5");
            Assert.Equal("0", soroban.ToString());
        }
    }
}
