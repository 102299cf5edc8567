/*
 * Records every bead move made by twelve thousand additions. It then checks that replaying the
 * record, both straight through and after Rewind, leaves each of the 23 rods as the model left it.
 */
using Xunit;

namespace Soroban.Tests
{
    public class AnimationRecordTests
    {
        /// <summary>Plays the remaining moves onto an empty board.</summary>
        static int[] Play(AnimationRecord record)
        {
            int[] rods = new int[23];
            for (; record.Remained; record.NextAnimation())
            {
                rods[record.CounterIndex] = record.Counter;
            }
            return rods;
        }

        [Fact]
        public void TheAnimationAndItsReplayAfterTheRingWrapsEndOnTheModelsBoard()
        {
            var record = new AnimationRecord();
            var soroban = new Soroban(23, 12, record);
            for (int i = 0; i < 12000; i++)
            {
                soroban.Add("1234567");
            }
            // 12000 × 1234567 = 14814804000.
            Assert.Equal("14814804000", soroban.ToString());
            int[] board = new int[23];
            for (int i = 0; i < board.Length; i++)
            {
                board[i] = soroban.GetCounter(i);
            }

            Assert.Equal(board, Play(record));
            record.Rewind();
            Assert.Equal(board, Play(record));
        }
    }
}
