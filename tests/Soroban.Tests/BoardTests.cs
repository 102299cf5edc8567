/*
 * Clicks on the board image and arrow keys, checked against the Soroban model and the pixel
 * colours of the rod marks.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Soroban.Tests
{
    /// <summary>Bead clicks, check marks and the unit point, on the addition board.</summary>
    public class BoardTests
    {
        [Fact]
        public void ClickedBeadsSetTheRod()
        {
            using (var main = new MainDriver())
            {
                var soroban = main.Get<Soroban>("soroban");
                // Rod 12 (index 11); the frame starts at y 20.
                main.ClickRod(11, 20 + 15);
                // A click on the upper bead sets 5. A second click on it, at 20 + 30, clears it
                // again.
                Assert.Equal(5, soroban.GetCounter(11));
                Assert.True(main.Get<Timer>("timer1").Enabled);
                main.ClickRod(11, 20 + 30);
                Assert.Equal(0, soroban.GetCounter(11));
                // Lower beads: a left click on row 2 raises rows 0 to 2.
                main.ClickRod(11, 20 + 56 + 18 * 2 + 5);
                Assert.Equal(3, soroban.GetCounter(11));
                // A click on raised row 1 lowers rows 1 and 2.
                main.ClickRod(11, 20 + 45 + 18 + 5);
                Assert.Equal(1, soroban.GetCounter(11));
                // A right click on lower row 2 sets 8.
                main.ClickRod(11, 20 + 56 + 18 * 2 + 5, MouseButtons.Right);
                Assert.Equal(8, soroban.GetCounter(11));
                Assert.Equal("8", main.Board);
            }
        }

        [Fact]
        public void AClickAboveARodSetsAndClearsItsCheckMark()
        {
            using (var main = new MainDriver())
            {
                // The colour of the check mark above rod 3 while it is cleared, used as the
                // reference for the unset state.
                Color white = main.Mark(3, true);
                // y 10 lies above the frame, so the click toggles the check mark and no beads
                // move.
                main.ClickRod(3, 10);
                Assert.True(main.Get<bool[]>("checks")[3]);
                Assert.NotEqual(white, main.Mark(3, true));
                main.ClickRod(3, 10);
                Assert.False(main.Get<bool[]>("checks")[3]);
                Assert.Equal(white, main.Mark(3, true));
                Assert.Equal("0", main.Board);
            }
        }

        [Fact]
        public void TheArrowKeysMoveTheUnitPointWithinTheRods()
        {
            using (var main = new MainDriver())
            {
                var soroban = main.Get<Soroban>("soroban");
                Color white = main.Mark(9);
                // Each Left lowers the unit point by one, from 12 to 10, which moves the mark to
                // index 9.
                main.KeyDown(Keys.Left);
                main.KeyDown(Keys.Left);
                Assert.Equal(10, soroban.UnitPoint);
                Assert.NotEqual(white, main.Mark(9));
                main.Type("1.5\r");
                // With the unit point at 10, the ones digit sits at index 9 and the tenths at
                // index 10.
                Assert.Equal(1, soroban.GetCounter(9));
                Assert.Equal(5, soroban.GetCounter(10));
                // The unit point moves to 11 while the beads stay put, so the same 1 and 5 now
                // read as 15.
                main.KeyDown(Keys.Right);
                Assert.Equal(white, main.Mark(9));
                Assert.Equal("15", main.Board);

                for (int i = 0; i < 30; i++)
                {
                    main.KeyDown(Keys.Left);
                }
                // The unit point stops at 1 on the left and at 23, the rod count, on the right.
                Assert.Equal(1, soroban.UnitPoint);
                for (int i = 0; i < 30; i++)
                {
                    main.KeyDown(Keys.Right);
                }
                Assert.Equal(23, soroban.UnitPoint);
            }
        }
    }
}
