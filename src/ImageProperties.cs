/*
 * Holds fixed pixel sizes and offsets, measured from the top-left corner, for drawing the board.
 * Also maps a counter style number to its bitmap from the Images resources.
 */
using System.Drawing;

namespace Soroban
{
    class ImageProperties
    {
        /// <summary>
        /// カウンター１つの高さ
        /// </summary>
        public static readonly int COUNTER_HEIGHT = 18;

        /// <summary>
        /// 本体フレームの幅
        /// </summary>
        public static readonly int BODY_FRAME_WIDTH = 32;

        /// <summary>
        /// サイドフレームの幅
        /// </summary>
        public static readonly int SIDE_FRAME_WIDTH = 24;

        /// <summary>
        /// フレームの高さ
        /// </summary>
        public static readonly int FRAME_HEIGHT = 140;

        /// <summary>
        /// 5位カウンター板の上辺位置（左上を原点）
        /// </summary>
        public static readonly int FIVE_UNIT_COUNTER_UPPER_BASE = 12;

        /// <summary>
        /// 5位カウンター板の下辺位置（左上を原点）
        /// </summary>
        public static readonly int FIVE_UNIT_COUNTER_LOWER_BASE = 21;

        /// <summary>
        /// 1位カウンター板の上辺位置（左上を原点）
        /// </summary>
        public static readonly int ONE_UNIT_COUNTER_UPPER_BASE = 45;

        /// <summary>
        /// 1位カウンター板の下辺位置（左上を原点）
        /// </summary>
        public static readonly int ONE_UNIT_COUNTER_LOWER_BASE = 56;

        /// <summary>
        /// カウンターのイメージを取得する
        /// </summary>
        /// <param name="index">インデックス
        /// 0 - かばたん
        /// 1 - ツゲ
        /// 2 - 紫檀
        /// 3 - 黒檀
        /// 4 - 真珠
        /// </param>
        public static Bitmap CounterImage(int index)
        {
            // Each case reads the bitmap through an Images resource property; any index outside 0
            // to 4 gets the same image as 0.
            switch (index)
            {
                case 0:
                    return Images.CounterKaba;
                case 1:
                    return Images.CounterTuge;
                case 2:
                    return Images.CounterSitan;
                case 3:
                    return Images.CounterKokutan;
                case 4:
                    return Images.CounterSinjyu;
                default:
                    //指定が不正な場合は、かばたんを返す
                    return Images.CounterKaba;
            }
        }
    }
}
