/*
 * Drives Main through typed keys, menu clicks and dialogs on the addition board. Each entry is
 * added to the board when Enter is pressed. A subtraction larger than the board, an emptied entry
 * and an empty clipboard all leave the board unchanged.
 */
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Soroban.Tests
{
    public class AdditionTests
    {
        [Fact]
        public void TypedNumbersAreAddedAndSubtractedStepByStep()
        {
            using (var main = new MainDriver())
            {
                // The picture box shows the whole bitmap, margins and unit-point marks included.
                Assert.Equal(main.Get<Bitmap>("bmp").Size, main.Get<PictureBox>("pictureBoxMain").ClientSize);
                Assert.Equal(Messages.AdditionAndSubtraction, main.Get<ToolStripStatusLabel>("toolStripStatusLabelMode").Text);
                Assert.Equal("0", main.Board);
                main.Type("12\r");
                main.Type("34\r");
                Assert.Equal("46", main.Board);
                Assert.True(main.PlayAnimation() > 2);
                // 50 exceeds the 46 on the board, so exactly one dialog appears and the
                // subtraction is dropped.
                Assert.Equal(new[] { Messages.SubtrahendIsTooLarge }, main.WithDialogs(() => main.Type("-50\r")));
                Assert.Equal("46", main.Board);
            }
        }

        [Fact]
        public void ALetterTypedByMistakeRunsNoMenuItemInEitherLanguage()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                // Each culture is checked because menu access keys come from localized menu text.
                foreach (string name in new[] { "en-US", "ja-JP" })
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(name);
                    using (var main = new MainDriver())
                    {
                        // Mono opens a menu by its access key without Alt, and the keys after
                        // it go to the open menu.
                        foreach (char c in "12a3\b\r5h\r")
                        {
                            Assert.False((bool)main.Call("ProcessMnemonic", c));
                            main.Type(c.ToString());
                        }
                        Assert.Equal("17", main.Board);
                    }
                }
            }
            finally
            {
                // Restored so that later tests in this thread keep their own UI culture.
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }

        [Fact]
        public void AnEmptiedEntryOrAnEmptyClipboardLeavesTheBoard()
        {
            using (var main = new MainDriver())
            {
                // The second entry is erased back to empty before Enter. Nothing is added, so the
                // prompt still asks for a number.
                main.Type("12\r1\b\r");
                Clipboard.Clear();
                main.Click("pasteToolStripMenuItem");
                Assert.Equal("12", main.Board);
                Assert.Equal(Messages.PleaseInputTheNumericalValue, main.Prompt);
            }
        }
    }
}
