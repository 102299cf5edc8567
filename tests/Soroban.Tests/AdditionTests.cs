using System.Drawing;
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
                Assert.Equal(new[] { Messages.SubtrahendIsTooLarge }, main.WithDialogs(() => main.Type("-50\r")));
                Assert.Equal("46", main.Board);
            }
        }
    }
}
