/*
 * Switches Main into multiplication, division and square-root modes through the menu, types the
 * operands, and checks the result strings, the prompts and the unit-point marks.
 */
using System.Drawing;
using Xunit;

namespace Soroban.Tests
{
    /// <summary>Multiplication, division and square roots, typed into Main.</summary>
    public class CalculationTests
    {
        [Fact]
        public void MultiplicationPutsTheProductAndMarksItsPoint()
        {
            using (var main = new MainDriver())
            {
                main.Click("multiplicationToolStripMenuItem");
                Color white = main.Mark(0);
                main.Type("12.34\r");
                Assert.Equal(Messages.PleaseInputTheMultiplier, main.Prompt);
                main.Type("5.6\r");
                var multiplication = main.Get<Multiplication>("multiplication");
                // 12.34 × 5.6 = 69.104.
                Assert.Equal("69.104", multiplication.GetProductAsString());
                Assert.NotEqual(white, main.Mark(multiplication.UnitPoint - 1));
                // The product's point mark replaces the default mark at UnitPointBase.
                Assert.Equal(white, main.Mark(Settings.Instance.UnitPointBase - 1));
                Assert.Equal(Messages.PleaseInputTheMultiplicand, main.Prompt);
            }
        }

        [Theory]
        [InlineData("22", "7", "3.1428571428")]
        [InlineData("1.5", "0.5", "3")]
        [InlineData("5", "0", "0")]
        public void DivisionPutsTheQuotient(string dividend, string divisor, string quotient)
        {
            using (var main = new MainDriver())
            {
                main.Click("divisionToolStripMenuItem");
                main.Type(dividend + "\r" + divisor + "\r");
                Assert.Equal(quotient, main.Get<Division>("division").GetQuotientAsString());
                Assert.Equal(Messages.PleaseInputTheDividend, main.Prompt);
            }
        }

        /// <summary>
        /// Indexes 0 and 1 are the two entries of the options dialog's square-root combo box, and
        /// both must reach the same digits.
        /// </summary>
        [Theory]
        [InlineData(0, "2", "1.41421")]
        [InlineData(0, "0.0144", "0.12")]
        [InlineData(1, "2", "1.41421")]
        [InlineData(1, "0.0144", "0.12")]
        public void EachSquareRootMethodFindsTheRoot(int method, string number, string root)
        {
            var settings = new Settings();
            settings.SquareRootMethodIndex = method;
            // The settings are passed in so that Main creates the chosen square-root method.
            using (var main = new MainDriver(settings))
            {
                main.Click("squareRootsToolStripMenuItem");
                main.Type(number + "\r");
                Assert.Equal(root, main.Get<ISquareRoot>("squareRoot").GetRootAsString());
            }
        }

        [Fact]
        public void OnlyNumbersAreTypedAndAMinusOnlyFirstInAddition()
        {
            using (var main = new MainDriver())
            {
                main.Type("x1.2.3-a");
                // The x and a are dropped, as are the second point and a minus that does not come
                // first.
                Assert.Equal("1.23", main.Prompt);
                main.Type("\b\r");
                Assert.Equal("1.2", main.Board);
                main.Type("-0.2\r");
                Assert.Equal("1", main.Board);

                main.Click("multiplicationToolStripMenuItem");
                // A leading minus is rejected in multiplication, so no entry starts and the prompt
                // is unchanged.
                main.Type("-");
                Assert.Equal(Messages.PleaseInputTheMultiplicand, main.Prompt);
            }
        }
    }
}
