using Xunit;

namespace Soroban.Tests
{
    public class AnimationRecordTests
    {
        [Fact]
        public void AReplayAfterTheRingWrapsEndsOnTheModelsBoard()
        {
            var record = new AnimationRecord();
            var soroban = new Soroban(23, 12, record);
            for (int i = 0; i < 12000; i++)
            {
                soroban.Add("1234567");
            }
            Assert.Equal("14814804000", soroban.ToString());

            int[] rods = new int[23];
            record.Rewind();
            for (; record.Remained; record.NextAnimation())
            {
                rods[record.CounterIndex] = record.Counter;
            }
            for (int i = 0; i < rods.Length; i++)
            {
                Assert.Equal(soroban.GetCounter(i), rods[i]);
            }
        }
    }
}
