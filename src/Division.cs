/*
 * Divides one decimal string by another on three boards (dividend, divisor, quotient) that share
 * one rod count, base point and animation record. SetDividend must run before SetDivisor, whose
 * placement reads the dividend's integer length, and both must run before Calculate. Calculate
 * estimates each quotient digit from a two- or three-rod dividend window and the divisor's leading
 * digit, and writes it on the rod just left of that window. It then subtracts the divisor digit by
 * digit, lowering an estimate that would overdraw, and slides the window one rod right. It stops
 * on a zero remainder or at the board's right edge, then places the quotient's point.
 */
namespace Soroban
{
    /// <summary>
    /// 除算
    /// </summary>
    class Division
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
        /// 被除数算盤
        /// </summary>
        private Soroban dividendSoroban;

        /// <summary>
        /// 除数算盤
        /// </summary>
        private Soroban divisorSoroban;

        /// <summary>
        /// 商算盤
        /// </summary>
        private Soroban quotientSoroban;

        /// <summary>
        /// 被除数データ
        /// </summary>
        private StringDigit dividendDigit;

        /// <summary>
        /// 除数データ
        /// </summary>
        private StringDigit divisorDigit;

        /// <summary>
        /// 除数を上にシフトした位取り数
        /// </summary>
        private int divisorUnitPointShift;

        /// <summary>
        /// 上にシフトした結果、右端になくなった桁数
        /// </summary>
        private int divisorNumDigit;

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="numRod">桁数</param>
        /// <param name="unitPoint">単位点</param>
        /// <param name="animationRecord">アニメーション記録</param>
        public Division(int numRod, int unitPoint, AnimationRecord animationRecord)
        {
            this.unitPoint = unitPoint;
            this.numRod = numRod;
            this.animationRecord = animationRecord;
            dividendSoroban = new Soroban(numRod, unitPoint, animationRecord);
            divisorSoroban = new Soroban(numRod, unitPoint, animationRecord);
            quotientSoroban = new Soroban(numRod, unitPoint, animationRecord);
        }

        /// <summary>
        /// 単位点の位置（除算の場合、商の小数点の位置になる）を取得する
        /// </summary>
        public int UnitPoint
        {
            get { return quotientSoroban.UnitPoint; }
        }

        /// <summary>
        /// 被除数を入力する
        /// </summary>
        /// <param name="s">入力する文字列</param>
        public void SetDividend(string s)
        {
            dividendDigit = new StringDigit(s);
            // Add puts the ones digit on rod unitPoint - 1; the next line moves UnitPoint so that
            // UnitPoint - 1 is the leading digit's rod. For "156" at unitPoint 12 the digits sit
            // on rods 9 to 11 and UnitPoint becomes 10.
            dividendSoroban.Add(s);
            //単位点の位置を小数点以下2位に設定
            dividendSoroban.UnitPoint -= dividendDigit.DecimalPointIndex - 1;

            animationRecord.SetBreath();
        }

        /// <summary>
        /// 除数を入力する
        /// </summary>
        /// <param name="s">入力する文字列</param>
        public void SetDivisor(string s)
        {
            // Reads dividendDigit, so SetDividend must already have run.
            divisorDigit = new StringDigit(s);
            //割られる数とともに桁数を大きくしていくため、引き算による桁数の増加を避ける
            int numDigit = (dividendDigit.DecimalPointIndex + divisorDigit.NumDigit - divisorDigit.DecimalPointIndex + 2) / 3 * 3 + 3;
            // For dividend "156" and divisor "12", numDigit is (3 + 2 - 2 + 2) / 3 * 3 + 3 = 6, so
            // at unitPoint 12 the divisor lands on rods 4 and 5 and UnitPoint ends at 5, left of
            // the dividend.
            divisorSoroban.UnitPoint -= numDigit;
            divisorSoroban.Add(s);
            //単位点の位置を小数点以下2位に設定
            divisorSoroban.UnitPoint -= divisorDigit.DecimalPointIndex - 1;

            //値の左上シフト（左端のカウンターがすべて0な桁の分を左上へシフト分。ちなみに単純な割り算のため下に伸びたりしない）
            divisorUnitPointShift = 0;
            divisorNumDigit = divisorDigit.NumDigit;
            // Skips leading zero rods, as in "0.05". Each zero moves the leading position one rod
            // right, adds one to the shift used later for the quotient point, and drops one digit
            // from the count that Calculate subtracts. For an all-zero divisor the loop runs out
            // with divisorNumDigit at 0.
            for (int i = 0; i < divisorDigit.NumDigit; i++)
            {
                if (divisorSoroban.GetCounter(divisorSoroban.UnitPoint - 1) != 0)
                {
                    break;
                }
                divisorSoroban.UnitPoint++;
                divisorUnitPointShift++;
                divisorNumDigit--;
            }

            animationRecord.SetBreath();
        }

        /// <summary>
        /// 割り算を実行
        /// </summary>
        public void Calculate()
        {
            //被除数の表示下限の桁位置
            int displayLowerLimitNum = unitPoint + dividendDigit.NumDigit - dividendDigit.DecimalPointIndex;

            //除数の左上の桁（すなわち左上桁から数を取る処理）
            int divisor = divisorSoroban.GetCounter(divisorSoroban.UnitPoint - 1);
            if (divisor == 0)
            {
                //ここで除数の左上桁が0である場合は、割り算実行不可能なので、
                //ループの外で処理する
                return;
            }
            // The loop continues only while UnitPoint - 1 + divisorNumDigit is a rod on the board,
            // so a quotient that does not end stops at the right edge.
            while (dividendSoroban.UnitPoint - 1 + divisorNumDigit < numRod)
            {
                int dividend;
                int quotient = 0;
                // The trial digit comes only from the two rods ending at the leading position and
                // the divisor's leading digit; the correction loop below lowers it when the full
                // divisor does not fit.
                dividend = dividendSoroban.GetCounter(dividendSoroban.UnitPoint - 2) * 10 + dividendSoroban.GetCounter(dividendSoroban.UnitPoint - 1);

                if (dividend > divisor)
                {
                    //割り切れる場合
                    quotient = dividend / divisor;

                    if (quotient > 9)
                    {
                        quotient = 9;
                    }
                }
                else if (dividend < divisor)
                {
                    //被除数より大きい場合、もう一桁見て考える
                    dividendSoroban.UnitPoint++;
                    // Widening by one rod cannot give more than 9: the window is at most divisor -
                    // 1, so the three-rod value is at most 10 × divisor - 1.
                    dividend = dividend * 10 + dividendSoroban.GetCounter(dividendSoroban.UnitPoint - 1);
                    quotient = dividend / divisor;
                }
                else
                {
                    //表裏の状態で割る数と割られる数が等しい場合
                    //ある位から割り始めた時のみ
                    if (dividendSoroban.GetCounter(dividendSoroban.UnitPoint) < divisorSoroban.GetCounter(divisorSoroban.UnitPoint))
                    {
                        //ある位から割り始めた時の割る数が割られる数より小さい場合
                        dividendSoroban.UnitPoint++;
                        // Equal leading digits with a smaller next dividend digit, as with 12
                        // against 13 (2 < 3), widen the window by one rod and try 9, which the
                        // correction loop lowers if it is too large.
                        quotient = 9;
                    }
                    else
                    {
                        //ある位から割り始めた時はもちろん，表裏の状態で割る数と割られる数が等しい場合は，表にして
                        //次の桁へ
                        quotient = 1;
                    }
                }

                //商の左上の位置（割る数の左上から2位右に相当する位置）
                quotientSoroban.UnitPoint = dividendSoroban.UnitPoint - 2;

                //商を加える
                quotientSoroban.Add(quotient.ToString());

                //引き算の余りを表示できるかチェック
                for (int i = 0; i < divisorNumDigit; i++)
                {
                    //割る数を見て引き算する数を調整する
                    int subtrahend = divisorSoroban.GetCounter(divisorSoroban.UnitPoint - 1 + i) * quotient;
                    // A correction is tried only when every dividend rod between the quotient
                    // digit and the current two-rod window is zero. The loop below reads rods
                    // quotientSoroban.UnitPoint through dividendSoroban.UnitPoint - 3; that range
                    // is empty for the first divisor digit and grows by one rod for each later
                    // digit.
                    bool upperRodIsFlagged = false;
                    for (int j = quotientSoroban.UnitPoint + 1; j < dividendSoroban.UnitPoint - 1; j++)
                    {
                        if (dividendSoroban.GetCounter(j - 1) > 0)
                        {
                            upperRodIsFlagged = true;
                            break;
                        }
                    }

                    if (!upperRodIsFlagged)
                    {
                        //2桁表示できるのは，それより上の桁すべて0の場合のみ
                        int dividend2digit = dividendSoroban.GetCounter(dividendSoroban.UnitPoint - 2) * 10
                            + dividendSoroban.GetCounter(dividendSoroban.UnitPoint - 1);

                        //引かれる数が引く数より小さい場合
                        while (dividend2digit < subtrahend)
                        {
                            //商を表から裏返す
                            quotientSoroban.Subtract("1");

                            //商を減らす
                            quotient--;

                            //割る数をひとつ戻して，割られる数を元に戻す準備
                            dividendSoroban.UnitPoint -= i;
                            //割られる数を元に戻す
                            for (int j = 0; j < i; j++)
                            {
                                // Each earlier divisor digit was subtracted as its product with
                                // the old quotient, ending on the rod now at UnitPoint - 1. Adding
                                // the digit once there undoes one unit of that product, and the
                                // loop leaves UnitPoint where it started.
                                dividendSoroban.Add(divisorSoroban.GetCounter(divisorSoroban.UnitPoint - 1 + j).ToString());
                                //表示位置をずらす
                                dividendSoroban.UnitPoint++;
                            }
                            //引く数を減らす
                            subtrahend -= divisorSoroban.GetCounter(divisorSoroban.UnitPoint - 1 + i);
                            // From the third divisor digit on, the quotient is lowered at most
                            // once per digit.
                            if (i >= 2)
                            {
                                //2桁より右なら繰下がりはありえない
                                break;
                            }
                            // For i = 1 the restore put the leading divisor digit on the window's
                            // tens rod, so the compared value gets the same amount added instead
                            // of rereading the rods.
                            dividend2digit += divisorSoroban.GetCounter(divisorSoroban.UnitPoint - 1 + i - 1) * 10;
                        }
                    }

                    // The subtrahend's last digit lands on UnitPoint - 1. A two-digit product also
                    // reaches UnitPoint - 2, and a borrow can run further left.
                    dividendSoroban.Subtract(subtrahend.ToString());
                    dividendSoroban.UnitPoint += 1;
                }

                // The quotient digit sits on quotientSoroban.UnitPoint - 1, so the next window
                // starts two rods right of it, one rod right of where this pass's window began.
                dividendSoroban.UnitPoint = quotientSoroban.UnitPoint + 3;

                //被除数に合わせて下限にする
                if (dividendSoroban.UnitPoint > displayLowerLimitNum)
                {
                    displayLowerLimitNum = dividendSoroban.UnitPoint;
                }

                //余りがあるか，なければ終わり
                bool haveRemainder = false;
                // Checks rods UnitPoint - 3 through displayLowerLimitNum - 1; when all of them are
                // zero the division came out exact and the loop ends.
                for (int j = dividendSoroban.UnitPoint - 2; j <= displayLowerLimitNum; j++)
                {
                    if (dividendSoroban.GetCounter(j - 1) != 0)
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

            //商の小数点の場所を決定する
            quotientSoroban.UnitPoint = unitPoint - divisorDigit.DecimalPointIndex - 1 + divisorUnitPointShift;

            // The quotient point is set just above. For 156 / 12 at unitPoint 12, the digits 1 and
            // 3 sit on rods 7 and 8 and the point is 12 - 2 - 1 + 0 = 9, so the board reads 13.
            animationRecord.SetBreath();
        }

        /// <summary>
        /// データ初期化
        /// </summary>
        /// <param name="unitPoint">単位点</param>
        public void Initialize(int unitPoint)
        {
            // Clears all three boards at the new base; without this, a new problem's Add calls
            // would sum onto the old counters.
            this.unitPoint = unitPoint;
            dividendSoroban.Initialize(unitPoint);
            divisorSoroban.Initialize(unitPoint);
            quotientSoroban.Initialize(unitPoint);
        }

        /// <summary>
        /// 商の算盤の値を文字列で返す
        /// </summary>
        /// <returns>商の算盤の値</returns>
        public string GetQuotientAsString()
        {
            return quotientSoroban.ToString();
        }
    }
}
