/*
 * Tests the options dialog against the shared Settings and the main window. Cancel must leave both
 * unchanged. OK must copy each field into Settings and change the board: its width, topmost state,
 * timer interval and square-root method. A second test checks that the dialog keeps the unit point
 * within the number of rods.
 */
using System.Windows.Forms;
using Xunit;

namespace Soroban.Tests
{
    public class OptionFormTests
    {
        [Fact]
        public void OptionsShowTheSettingsAndOkRebuildsTheBoardWhileCancelKeepsIt()
        {
            using (var main = new MainDriver())
            {
                int width = main.Form.Width;
                main.WithDialogs(() => main.Click("optionsToolStripMenuItem"), f =>
                {
                    // Setting 5 rods and then cancelling must have no effect, so the rod count and
                    // window width stay at their defaults.
                    var form = (OptionForm)f;
                    form.NumRod = 5;
                    form.CancelButton.PerformClick();
                });
                Assert.Equal(23, Settings.Instance.NumRod);
                Assert.Equal(width, main.Form.Width);

                OptionForm shown = null;
                main.WithDialogs(() => main.Click("optionsToolStripMenuItem"), f =>
                {
                    shown = (OptionForm)f;
                    // The dialog starts with the default settings: 23 rods, unit point 12, counter
                    // image 0, a 100 ms interval, both flags off and square-root method 1.
                    Assert.Equal(new object[] { 23, 12, 0, 100, false, false, 1 }, new object[] {
                        shown.NumRod, shown.UnitPoint, shown.CounterImageIndex, shown.AnimationInterval,
                        shown.UnitPointAlwaysVisible, shown.TopMost, shown.SquareRootMethodIndex });
                    shown.NumRod = 15;
                    shown.UnitPoint = 8;
                    shown.CounterImageIndex = 3;
                    shown.AnimationInterval = 50;
                    shown.UnitPointAlwaysVisible = true;
                    shown.TopMost = true;
                    shown.SquareRootMethodIndex = 0;
                    shown.AcceptButton.PerformClick();
                });
                Assert.NotNull(shown);
                Settings s = Settings.Instance;
                // The dialog's UnitPoint is stored as UnitPointBase.
                Assert.Equal(new object[] { 15, 8, 3, 50, true, true, 0 }, new object[] {
                    s.NumRod, s.UnitPointBase, s.CounterImageIndex, s.AnimationInterval,
                    s.UnitPointAlwaysVisible, s.TopMost, s.SquareRootMethodIndex });
                // Going from 23 to 15 rods narrows the window by 8 rod widths.
                Assert.Equal(width - 8 * ImageProperties.BODY_FRAME_WIDTH, main.Form.Width);
                Assert.True(main.Form.TopMost);
                Assert.Equal(50, main.Get<Timer>("timer1").Interval);
                // Method index 0 installs SquareRootByDoubleRootMethod.
                Assert.IsType<SquareRootByDoubleRootMethod>(main.Get<ISquareRoot>("squareRoot"));

                main.Click("squareRootsToolStripMenuItem");
                main.Type("2\r");
                // The new method works on the rebuilt board: √2 reads as 1.4.
                Assert.Equal("1.4", main.Get<ISquareRoot>("squareRoot").GetRootAsString());
            }
        }

        [Fact]
        public void TheUnitPointStaysWithinTheRods()
        {
            using (var form = new OptionForm())
            {
                form.NumRod = 23;
                form.UnitPoint = 20;
                form.NumRod = 15;
                // Lowering the rods to 15 pulls the unit point of 20 down to 15.
                Assert.Equal(15, form.UnitPoint);
            }
        }
    }
}
