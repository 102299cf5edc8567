/*
 * Drives the Edit, Action and File menus through a real main window. Copy and Paste go through the
 * system clipboard, and Same compares two drawings pixel by pixel. Together they test the copied
 * result of each mode and which pasted text is accepted. They also test that Answer, Replay and
 * Initialize redraw the board, that an opened file is added line by line until an overflow, and
 * what the Properties dialog reports.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Soroban.Tests
{
    /// <summary>The Edit, Action and File menus.</summary>
    public class MenuTests
    {
        static void Paste(MainDriver main, string text)
        {
            // Replaces whatever the clipboard held, because Paste reads the text from there.
            Clipboard.SetText(text);
            main.Click("pasteToolStripMenuItem");
        }

        static string Copy(MainDriver main)
        {
            main.Click("copyToolStripMenuItem");
            return Clipboard.GetText();
        }

        /// <summary>
        /// True only if every pixel matches; b must be at least as large as a, or GetPixel throws.
        /// </summary>
        static bool Same(Bitmap a, Bitmap b)
        {
            for (int x = 0; x < a.Width; x++)
            {
                for (int y = 0; y < a.Height; y++)
                {
                    if (a.GetPixel(x, y) != b.GetPixel(x, y))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        [Fact]
        public void EachModeCopiesItsResult()
        {
            using (var main = new MainDriver())
            {
                // In addition mode Enter adds the typed number to the board, so the copied result
                // is 46.
                main.Type("46\r");
                Assert.Equal("46", Copy(main));
                main.Click("multiplicationToolStripMenuItem");
                // 3 × 4, then 9 ÷ 4 = 2.25 and √144 = 12, each copied as text.
                main.Type("3\r4\r");
                Assert.Equal("12", Copy(main));
                main.Click("divisionToolStripMenuItem");
                main.Type("9\r4\r");
                Assert.Equal("2.25", Copy(main));
                main.Click("squareRootsToolStripMenuItem");
                main.Type("144\r");
                Assert.Equal("12", Copy(main));
            }
        }

        [Fact]
        public void APastedNumberIsTheNextOperandAndOtherTextIsIgnored()
        {
            using (var main = new MainDriver())
            {
                // 12 + (−2) gives 10; "twelve" is not a number and changes nothing.
                Paste(main, "12");
                Paste(main, "-2");
                Paste(main, "twelve");
                Assert.Equal("10", main.Board);

                main.Click("multiplicationToolStripMenuItem");
                // A negative number is refused as a multiplicand, so the prompt still asks for
                // one.
                Paste(main, "-5");
                Assert.Equal(Messages.PleaseInputTheMultiplicand, main.Prompt);
                Paste(main, "12.34");
                Assert.Equal(Messages.PleaseInputTheMultiplier, main.Prompt);
                Paste(main, "5.6");
                // 12.34 × 5.6 = 69.104, after which the prompt goes back to asking for a
                // multiplicand.
                Assert.Equal("69.104", main.Get<Multiplication>("multiplication").GetProductAsString());
                Assert.Equal(Messages.PleaseInputTheMultiplicand, main.Prompt);
            }
        }

        [Fact]
        public void AnswerDrawsTheRestAtOnceReplayEndsOnItAndInitializeClears()
        {
            using (var main = new MainDriver())
            {
                Bitmap empty = main.Picture;
                // 1234.5 + (−0.5), with Answer drawing the final board at once instead of starting
                // the timer.
                main.Type("1234.5\r-0.5\r");
                main.Click("answerToolStripMenuItem");
                Assert.False(main.Get<Timer>("timer1").Enabled);
                Bitmap answered = main.Picture;
                Assert.False(Same(empty, answered));

                // Replay starts again from the empty drawing, and playing every tick ends on the
                // same picture that Answer drew.
                main.Click("reRunRToolStripMenuItem");
                Assert.True(Same(empty, main.Picture));
                main.PlayAnimation();
                Assert.True(Same(answered, main.Picture));

                main.Click("initializeToolStripMenuItem");
                Assert.Equal("0", main.Board);
                Assert.True(Same(empty, main.Picture));

                main.Click("multiplicationToolStripMenuItem");
                main.Type("12\r");
                // Initialize in the middle of a multiplication drops the entered multiplicand, so
                // the next two numbers make a fresh 3 × 4.
                main.Click("initializeToolStripMenuItem");
                Assert.Equal(Messages.PleaseInputTheMultiplicand, main.Prompt);
                main.Type("3\r4\r");
                Assert.Equal("12", main.Get<Multiplication>("multiplication").GetProductAsString());
            }
        }

        [Fact]
        public void AnOpenedFileIsAddedLineByLineUntilAnOverflow()
        {
            string path = Path.GetTempFileName();
            try
            {
                // "abc", the empty line and "12-3" add nothing. The 15-digit number overflows, so
                // 1000 after it is never read. Expected: 100 − 1.5 + 2.25 = 100.75, with the 7
                // typed before opening not in the result.
                File.WriteAllLines(path, new[] { "100", "-1.5", "abc", "", "12-3", "2.25", "123456789012345", "1000" });
                using (var main = new MainDriver())
                {
                    main.Type("7\r");
                    // Fills the file dialog's name box and accepts it; any other dialog, such as
                    // the overflow message, is just closed.
                    var texts = main.WithDialogs(() => main.Click("openToolStripMenuItem"), f =>
                    {
                        // The name box is found as a plain ComboBox whose text can be edited,
                        // which leaves out subclasses and drop-down lists.
                        ComboBox name = f.Controls.OfType<ComboBox>().FirstOrDefault(
                            c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
                        if (name == null)
                        {
                            f.Close();
                            return;
                        }
                        name.Text = path;
                        ((Button)f.AcceptButton).PerformClick();
                    });
                    // The overflow message must be the last dialog that appears.
                    Assert.Equal(Messages.Overflow, texts.Last());
                    Assert.Equal("100.75", main.Board);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void PropertiesNameTheModeTheInputStateAndThePresentValue()
        {
            using (var main = new MainDriver())
            {
                main.Click("divisionToolStripMenuItem");
                main.Type("9\r");
                // After the dividend 9 the board is still 0 and a divisor is awaited; the lines
                // are joined with "\n".
                Assert.Equal(new[] { Messages.CalculationMode + " : " + Messages.Division + "\n"
                    + Messages.InputStatus + " : " + Messages.InputWaitingOfDivisior + "\n"
                    + Messages.PresentValue + " : 0" },
                    main.WithDialogs(() => main.Click("propertiesToolStripMenuItem")));
                main.Type("4\r");
                // After the divisor 4 the value is 9 ÷ 4 = 2.25 and a new dividend is awaited.
                Assert.Equal(new[] { Messages.CalculationMode + " : " + Messages.Division + "\n"
                    + Messages.InputStatus + " : " + Messages.InputWaitingOfDividend + "\n"
                    + Messages.PresentValue + " : 2.25" },
                    main.WithDialogs(() => main.Click("propertiesToolStripMenuItem")));
            }
        }
    }
}
