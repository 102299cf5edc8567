using System;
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
                main.Type("12\r");
                main.Type("34\r");
                Assert.Equal("46", main.Board);
                int ticks = 0;
                while (main.Get<System.Windows.Forms.Timer>("timer1").Enabled)
                {
                    main.Call("timer1_Tick", null, EventArgs.Empty);
                    ticks++;
                }
                Assert.True(ticks > 2);
                Assert.Equal(new[] { Messages.SubtrahendIsTooLarge }, main.WithDialogs(() => main.Type("-50\r")));
                Assert.Equal("46", main.Board);
            }
        }
    }
}
