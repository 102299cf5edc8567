/*
 * Extracts a square root on two boards, the radicand and the root, that share rod count, base
 * point and animation record; SetExtracted must run before Calculate. SetExtracted aligns the
 * radicand so its leading two-digit pair is the window ending at UnitPoint - 1, skipping all-zero
 * pairs. Calculate takes the first root digit from that pair, subtracts its square and halves the
 * rest. For each later digit it divides the window by the first root digit and subtracts products
 * with earlier root digits. It then subtracts half the new digit's square, lowering the digit
 * where needed, and stops on a zero remainder or at the board's edge.
 */
using System;

namespace Soroban
{
    /// <summary>
    /// 平方根を半平方法で計算する
    /// </summary>
    class SquareRootByHalfSquareMethod : ISquareRoot
    {
        /// <summary>
        /// 単位点
        /// </summary>
        private int unitPoint;

        /// <summary>
        /// 桁数
        /// </summary>
        private int numRod;

        /// <summary>
        /// アニメーション記録
        /// </summary>
        private AnimationRecord animationRecord;

        /// <summary>
        /// 被開平数算盤
        /// </summary>
        private Soroban extractedSoroban;

        /// <summary>
        /// 答え算盤
        /// </summary>
        private Soroban rootSoroban;

        /// <summary>
        /// 被開平数データ
        /// </summary>
        private StringDigit extractedDigit;

        /// <summary>
        /// 被開平数を上にシフトした位取り数
        /// </summary>
        private int rootUnitPointShift;

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="numRod">桁数</param>
        /// <param name="unitPoint">単位点</param>
        /// <param name="animationRecord">アニメーション記録</param>
        public SquareRootByHalfSquareMethod(int numRod, int unitPoint, AnimationRecord animationRecord)
        {
            this.unitPoint = unitPoint;
            this.numRod = numRod;
            this.animationRecord = animationRecord;
            extractedSoroban = new Soroban(numRod, unitPoint, animationRecord);
            rootSoroban = new Soroban(numRod, unitPoint, animationRecord);
        }

        /// <summary>
        /// 単位点の位置（平方根の場合、被開平数の小数点の位置半分になる）を取得する
        /// </summary>
        public int UnitPoint
        {
            get { return rootSoroban.UnitPoint; }
        }

        /// <summary>
        /// 被開平数を入力する
        /// </summary>
        /// <param name="s">入力する文字列</param>
        public void SetExtracted(string s)
        {
            extractedDigit = new StringDigit(s);
            // Pairs are counted from the decimal point. "1521" (DecimalPointIndex 4) lands on rods
            // 8 to 11 at unitPoint 12 and UnitPoint becomes 10, so the window reads 15; "156"
            // gives the window 01 and the next pair 56.
            extractedSoroban.Add(s);
            //単位点の位置を小数点以下2位に設定
            extractedSoroban.UnitPoint -= (extractedDigit.DecimalPointIndex - 1) / 2 * 2;

            //値の左上シフト
            rootUnitPointShift = - (extractedDigit.DecimalPointIndex - 1) / 2;
            // Each all-zero leading pair moves the window two rods right and raises the root's
            // point shift by one, so the first nonzero pair ends up in the window.
            for (int i = 0; i < extractedDigit.NumDigit / 2; i++)
            {
                if (extractedSoroban.GetCounter(extractedSoroban.UnitPoint - 2) != 0
                    || extractedSoroban.GetCounter(extractedSoroban.UnitPoint - 1) != 0)
                {
                    break;
                }
                extractedSoroban.UnitPoint+= 2;
                rootUnitPointShift++;
            }

            animationRecord.SetBreath();
        }

        /// <summary>
        /// 半開平法による平方根の整数部分の計算を実行する
        /// </summary>
        public void Calculate()
        {
            // The first root digit goes on rod extractedSoroban.UnitPoint - 3, just left of the
            // window; inputDecimalPointIndex keeps this position for reading root digits later.
            rootSoroban.UnitPoint = extractedSoroban.UnitPoint - 2;

            //被開平数の表示下限の桁位置
            int displayLowerLimitNum = unitPoint + (extractedDigit.NumDigit - extractedDigit.DecimalPointIndex + 1) / 2 * 2;

            //被開平数の右下から入力
            int inputDecimalPointIndex = rootSoroban.UnitPoint;

            //被開平数の左上の桁（すなわち左上桁から数を取る処理，
            int extracted = extractedSoroban.GetCounter(extractedSoroban.UnitPoint - 2) * 10
                + extractedSoroban.GetCounter(extractedSoroban.UnitPoint - 1);
            // A zero leading pair returns with the root board untouched.
            if (extracted == 0)
            {
                //ここで被開平数の左上桁が0である場合は、平方根は存在しないので、
                //ループの外で処理する
                return;
            }

            //被開平数の左上の桁の平方根で答えを見積もる
            int answer = (int)Math.Sqrt(extracted);

            //答えを加える
            rootSoroban.Add(answer.ToString());
            //桁をひとつ下げる
            rootSoroban.UnitPoint += 1;

            //被開平数算の上側の値を取り出す桁数
            int numHeadDigit = 1;

            //被開平数の左上の値から答えを引く
            extractedSoroban.Subtract((answer * answer).ToString());

            //被開平数の左上の値から半分にした値を引く
            int numDecDig = displayLowerLimitNum - extractedSoroban.UnitPoint + 2;
            // Halves the radicand from rod displayLowerLimitNum - 1 leftward through the old
            // window. Each digit is replaced by digit / 2.0, whose .5 lands on the already-halved
            // rod to its right. For 1521, after 15 - 9 = 6 the rods read 621 and become 310.5.
            extractedSoroban.UnitPoint = displayLowerLimitNum;
            for (int i = 0; i < numDecDig; i++)
            {
                int digit = extractedSoroban.GetCounter(extractedSoroban.UnitPoint - 1);
                extractedSoroban.Subtract(digit.ToString());
                // (digit / 2.0).ToString() and StringDigit both use the current culture's decimal
                // symbol, so "3.5" splits across two rods.
                extractedSoroban.Add((digit / 2.0).ToString());
                //1つ下の位にずらす
                extractedSoroban.UnitPoint -= 1;
            }

            //被開平数の左上の値を決める桁
            int inputPointForExtracted = extractedSoroban.UnitPoint + 3;

            //被開平数の左下の桁に引き算を行う桁
            int inputPointForHalfSquare = extractedSoroban.UnitPoint + 4;

            // Each pass moves the half-square position two rods right and the window one rod
            // right; the loop ends when the half-square position reaches numRod.
            while (inputPointForHalfSquare < numRod)
            {
                //被開平数のポインタ位置のリセット
                extractedSoroban.UnitPoint = inputPointForExtracted;

                //被開平数の左上の値を取る
                extracted = extractedSoroban.GetCounter(extractedSoroban.UnitPoint - 2) * 10
                    + extractedSoroban.GetCounter(extractedSoroban.UnitPoint - 1);

                //被開平数の左上の値を見積もり値で割る
                int newAnswer = extracted / answer;
                // answer stays the first root digit, so each trial digit is the window divided by
                // that digit and capped at 9: for 1521 the window 31 gives 10, capped to 9.
                if (newAnswer > 9)
                {
                    newAnswer = 9;
                }

                //答えを加える
                rootSoroban.Add(newAnswer.ToString());

                //被開平数の左方への下がりを調整
                for (int i = 0; i < numHeadDigit; i++)
                {
                    int subtrahend = rootSoroban.GetCounter(inputDecimalPointIndex - 1 + i) * newAnswer;

                    // As in division, a correction is tried only when every radicand rod from this
                    // pass's first window up to the current window is zero.
                    bool upperRodIsFlagged = false;
                    for (int j = inputPointForExtracted - 1; j < extractedSoroban.UnitPoint - 1; j++)
                    {
                        if (extractedSoroban.GetCounter(j - 1) > 0)
                        {
                            upperRodIsFlagged = true;
                            break;
                        }
                    }

                    if (!upperRodIsFlagged)
                    {
                        //2桁表示できるのは，それより上の桁すべて0の場合のみ
                        int extracted2digit = extractedSoroban.GetCounter(extractedSoroban.UnitPoint - 2) * 10
                            + extractedSoroban.GetCounter(extractedSoroban.UnitPoint - 1);
                        // While the product does not fit, the root digit is lowered by one and one
                        // unit of each earlier root digit is added back over the products already
                        // subtracted.
                        while (extracted2digit < subtrahend)
                        {
                            //答えを表から裏返す
                            rootSoroban.Subtract("1");

                            //答えを減らす
                            newAnswer--;

                            //割る数をひとつ戻して，割られる数を元に戻す準備
                            extractedSoroban.UnitPoint -= i;
                            //割られる数を元に戻す
                            for (int j = 0; j < i; j++)
                            {
                                extractedSoroban.Add(rootSoroban.GetCounter(inputDecimalPointIndex - 1 + j).ToString());
                                //表示位置をずらす
                                extractedSoroban.UnitPoint++;
                            }
                            //引く数を減らす
                            subtrahend -= rootSoroban.GetCounter(inputDecimalPointIndex - 1 + i);
                            // From the third root digit on, the digit is lowered at most once per
                            // position.
                            if (i >= 2)
                            {
                                //2桁より右なら繰下がりはありえない
                                break;
                            }
                            extracted2digit += rootSoroban.GetCounter(inputDecimalPointIndex - 2 + i) * 10;
                        }
                    }

                    // For 1521 the product is 3 × 9 = 27, and 31 - 27 leaves 4 in the window.
                    extractedSoroban.Subtract(subtrahend.ToString());
                    extractedSoroban.UnitPoint += 1;
                }

                extractedSoroban.UnitPoint = inputPointForHalfSquare;
                //見積もり値から半平方値を求める
                double halfSquare = (newAnswer * newAnswer) / 2.0;

                // halfSquare may end in .5, which Subtract puts on rod UnitPoint, so three rods
                // are read as one number against halfSquare × 10. For 1521 the rods read 405
                // against 40.5 × 10 = 405, so the digit 9 stays.
                while (extractedSoroban.GetCounter(extractedSoroban.UnitPoint - 2) * 100 + extractedSoroban.GetCounter(extractedSoroban.UnitPoint - 1) * 10
                    + extractedSoroban.GetCounter(extractedSoroban.UnitPoint) < halfSquare * 10)
                {
                    //入力を進めていった結果、答えが少ないと表示できなくなったため、答えを1つ戻してみる

                    //2桁表示できるのは，それより上の桁すべて0の場合のみ
                    bool upperRodIsFlagged = false;
                    for (int j = inputPointForExtracted - 1; j < extractedSoroban.UnitPoint - 1; j++)
                    {
                        if (extractedSoroban.GetCounter(j - 1) > 0)
                        {
                            upperRodIsFlagged = true;
                            break;
                        }
                    }
                    // Value on the rods left of the window means the digit is kept as it is.
                    if (upperRodIsFlagged)
                    {
                        //上位桁に余りがある場合，答えを戻す修正は不可能
                        break;
                    }

                    //ひとつ戻した見積もり
                    rootSoroban.Subtract("1");
                    newAnswer--;
                    halfSquare = newAnswer * newAnswer / 2.0;

                    //答えを進めていった分だけ被開平数を戻す
                    extractedSoroban.UnitPoint -= numHeadDigit;
                    //被開平数に答えを入力する
                    for (int j = 0; j < numHeadDigit; j++)
                    {
                        // Adds back one unit of each earlier root digit, undoing one unit of the
                        // products subtracted for the higher trial digit.
                        extractedSoroban.Add(rootSoroban.GetCounter(inputDecimalPointIndex - 1 + j).ToString());
                        //表示位置をずらす
                        extractedSoroban.UnitPoint++;
                    }
                }

                //完成した見積もり値から半平方値を引く
                extractedSoroban.Subtract(halfSquare.ToString());

                //被開平数のもうひとつ下の桁へ
                inputPointForHalfSquare += 2;
                //被開平数の左上の値を決める桁も被開平数のもうひとつ下の桁へ
                inputPointForExtracted++;
                //答えのもうひとつ下の桁へ
                rootSoroban.UnitPoint += 1;
                //被開平数のひとまわり大きい値へ
                numHeadDigit++;
                //答え算の表示桁を伸ばす
                if (inputPointForHalfSquare + 1 > displayLowerLimitNum)
                {
                    displayLowerLimitNum = inputPointForHalfSquare + 1;
                }

                //余りがあるか，なければ終わり
                bool haveRemainder = false;
                // Scans rods inputPointForExtracted - 3 through displayLowerLimitNum - 1; if all
                // are zero the root is exact and the loop ends.
                for (int j = inputPointForExtracted - 2; j <= displayLowerLimitNum; j++)
                {
                    if (extractedSoroban.GetCounter(j - 1) != 0)
                    {
                        haveRemainder = true;
                        break;
                    }
                }
                if (!haveRemainder)
                {
                    break;
                }
            }

            //平方根の値を表示位置に合わせる
            rootSoroban.UnitPoint = inputDecimalPointIndex - rootUnitPointShift;

            // The root point is set just above. For 1521 the shift is -1, so the point is 8 + 1 =
            // 9, and rods 7 and 8 holding 3 and 9 read 39.
            animationRecord.SetBreath();
        }

        /// <summary>
        /// データ初期化
        /// </summary>
        /// <param name="unitPoint">単位点</param>
        public void Initialize(int unitPoint)
        {
            // Clears both boards; rootUnitPointShift is set again by the next SetExtracted.
            this.unitPoint = unitPoint;
            extractedSoroban.Initialize(unitPoint);
            rootSoroban.Initialize(unitPoint);
        }

        /// <summary>
        /// 平方根の算盤の値を文字列で返す
        /// </summary>
        /// <returns>平方根の算盤の値</returns>
        public string GetRootAsString()
        {
            return rootSoroban.ToString();
        }
    }
}
