/*
 * Holds one abacus as an array of digits 0 to 9, index 0 being the leftmost rod, with UnitPoint
 * the rod just right of the ones rod. Add and Subtract parse a decimal string, align its point to
 * UnitPoint, and change rods one at a time, with carries and borrows moving left. Every rod change
 * passes through ChangeCounter, which splits it into bead steps. SetCounter stores those steps and
 * forwards them to the animation record when one was given. ToString reads the value back with
 * UnitPoint as the decimal point.
 */
using System;

namespace Soroban
{
    /// <summary>
    /// 算盤データ管理用クラス
    /// </summary>
    class Soroban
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
        /// 各桁のカウンター配列
        /// </summary>
        private int[] counters;

        /// <summary>
        /// アニメーション記録
        /// </summary>
        private AnimationRecord animationRecord;

        /// <summary>
        /// アニメーションを使用する場合の算盤を初期化
        /// </summary>
        /// <param name="numRod">桁数</param>
        /// <param name="unitPoint">単位点</param>
        /// <param name="animationRecord">アニメーション記録</param>
        public Soroban(int numRod, int unitPoint, AnimationRecord animationRecord)
        {
            this.unitPoint = unitPoint;
            this.numRod = numRod;
            this.animationRecord = animationRecord;
            counters = new int[numRod];
        }

        /// <summary>
        /// アニメーションを使用しない場合の算盤を初期化
        /// </summary>
        /// <param name="numRod">桁数</param>
        /// <param name="unitPoint">単位点</param>
        public Soroban(int numRod, int unitPoint)
        {
            // Leaves animationRecord null, so SetCounter only updates the array.
            this.unitPoint = unitPoint;
            this.numRod = numRod;
            counters = new int[numRod];
        }

        /// <summary>
        /// 単位点の位置（0オリジンの右端からのインデックス）を設定，取得する
        /// </summary>
        public int UnitPoint
        {
            set { unitPoint = value; }
            get { return unitPoint; }
        }

        /// <summary>
        /// カウンターを設定する
        /// </summary>
        /// <param name="counter">カウンターの上下位置（1 or 0）</param>
        /// <param name="index">設定するインデックス</param>
        public void SetCounter(int counter, int index)
        {
            counters[index] = counter;
            if (animationRecord != null)
            {
                animationRecord.SetCounter(counter, index);
            }
        }

        /// <summary>
        /// カウンターを取得する
        /// </summary>
        /// <param name="index">カウンター位置</param>
        /// <returns>指定した位置のカウンターの上下位置（1 or 0）</returns>
        public int GetCounter(int index)
        {
            // An index outside 0 to numRod - 1 makes the array access throw
            // IndexOutOfRangeException.
            return counters[index];
        }

        /// <summary>
        /// 加算
        /// </summary>
        /// <param name="s">加算する値</param>
        public void Add(string s)
        {
            // Digit i goes to rod unitPoint - DecimalPointIndex + i, putting the ones digit on
            // unitPoint - 1: "34.5" at unitPoint 12 adds 3, 4 and 5 to rods 10, 11 and 12.
            StringDigit digit = new StringDigit(s);

            //位を取得
            int index = unitPoint - digit.DecimalPointIndex;

            //値を入れる
            for (int i = 0; i < digit.NumDigit; i++)
            {
                //カウンターに足しこむ
                CounterAdd(digit.Digits[i], index + i);
            }
            return;
        }

        /// <summary>
        /// 指定されたカウンター位置への加算
        /// </summary>
        /// <param name="counter">加算する値</param>
        /// <param name="index">加算するインデックス</param>
        private void CounterAdd(int counter, int index)
        {
            //引数チェック
            if (index < 0 || index >= numRod)
            {
                // A carry out of rod 0 arrives here with index -1 and throws.
                throw new IndexOutOfRangeException(Messages.Overflow);
            }

            if (counters[index] + counter >= 10)
            {
                //1つ上の桁に加算する
                ChangeCounter(counters[index], counters[index] + counter - 10, index);
                // The rod is set before its carry is passed left, so a chain such as 99 + 1
                // settles from right to left.
                CounterAdd(1, index - 1);
            }
            else
            {
                ChangeCounter(counters[index], counters[index] + counter, index);
            }
        }

        /// <summary>
        /// 減算
        /// </summary>
        /// <param name="s">減算する値</param>
        public void Subtract(string s)
        {
            StringDigit digit = new StringDigit(s);

            //位を取得
            int index = unitPoint - digit.DecimalPointIndex;

            //値を入れる
            for (int i = 0; i < digit.NumDigit; i++)
            {
                //カウンターから引く
                CounterSubtract(digit.Digits[i], index + i);
            }
            return;
        }

        /// <summary>
        /// 指定されたカウンター位置からの減算
        /// </summary>
        /// <param name="counter">減算する値</param>
        /// <param name="index">減算するインデックス</param>
        private void CounterSubtract(int counter, int index)
        {
            //引数チェック
            if (index < 0)
            {
                // A borrow past rod 0 means the result would be negative; it arrives here with
                // index -1.
                throw new IndexOutOfRangeException(Messages.SubtrahendIsTooLarge);
            }
            if (index >= numRod)
            {
                throw new IndexOutOfRangeException(Messages.Overflow);
            }

            if (counters[index] < counter)
            {
                //1つ上の桁から減算する
                CounterSubtract(1, index - 1);
                ChangeCounter(counters[index], counters[index] + 10 - counter, index);
            }
            else
            {
                ChangeCounter(counters[index], counters[index] - counter, index);
            }
        }

        /// <summary>
        /// 与えられた位置のカウンターを変更する
        /// </summary>
        /// <param name="before">変更前の値</param>
        /// <param name="after">変更後の値</param>
        /// <param name="index">変更位置</param>
        private void ChangeCounter(int before, int after, int index)
        {
            // Splits one rod change into at most two stored steps, the five-bead move and the
            // one-bead move, and always ends on after; an unchanged value stores nothing. The
            // flags mark the five-bead going down or up and the value mod 5 rising or falling.
            bool f1x5MinusFlag = false;
            bool f1x5PlusFlag = false;
            bool f1x1MinusFlag = false;
            bool f1x1PlusFlag = false;

            if (before >= 5 && after <= 4)
            {
                f1x5MinusFlag = true;
            }
            if (before <= 4 && after >= 5)
            {
                f1x5PlusFlag = true;
            }
            //before % 5が小さい場合
            if (before % 5 < after % 5)
            {
                f1x1MinusFlag = true;
            }
            //before % 5が大きい場合
            if (before % 5 > after % 5)
            {
                f1x1PlusFlag = true;
            }

            // For example, 2 to 8 rises in both parts and is set in one step; 3 to 6 sets 8 with
            // the five-bead, then 6; 4 to 9 sets 9 once. In the else branch, 7 to 3 sets 8 for the
            // ones, then 3, and 6 to 1 sets 1 once.
            if (f1x5PlusFlag)
            {
                if (f1x1MinusFlag)
                {
                    //5で割った余りが大きくなって、アニメーションが分かれないため、最終値のみ設定
                    SetCounter(after, index);
                }
                else
                {
                    //上下位置を変更し、その後、アニメーションが分かれない場合のみ変更
                    //（上下位置は分けるのが困難なため、分けないことにした）
                    SetCounter(before + 5, index);

                    if (f1x1PlusFlag)
                    {
                        SetCounter(after, index);
                    }
                }
            }
            else
            {
                if (f1x1PlusFlag || f1x1MinusFlag)
                {
                    //5で割った余りのみで変更
                    SetCounter(before - before % 5 + after % 5, index);
                }
                if (f1x5MinusFlag)
                {
                    //最終値を設定
                    SetCounter(after, index);
                }
            }
        }

        /// <summary>
        /// 算盤の状態を、単位点と0で初期化
        /// </summary>
        /// <param name="unitPoint">単位点</param>
        public void Initialize(int unitPoint)
        {
            // Writes the array directly, so clearing is not passed to the animation record.
            this.unitPoint = unitPoint;
            for (int i = 0; i < numRod; i++)
            {
                counters[i] = 0;
            }
        }

        /// <summary>
        /// 算盤の状態を文字列で返す
        /// </summary>
        /// <returns>算盤の状態を表す文字列</returns>
        public override string ToString()
        {
            //小数点の代わりの文字
            string decimalPointSymbol = (0.1).ToString().Substring(1, 1);

            // Integer digits run from the first nonzero rod left of unitPoint, or are "0" if none.
            // Fractional digits run to the last nonzero rod, so trailing zeros drop, and the point
            // is left out when there are none. With rods 10 to 13 holding 1, 2, 5, 0 at unitPoint
            // 12 the result is "12.5", using the current culture's decimal symbol.
            string resultUpper = "";
            string resultLower = "";

            //単位点より上
            //左端から見て0以外があったらそこから、0と単位点の間まで表示する
            for (int i = 0; i < unitPoint; i++)
            {
                if (counters[i] != 0)
                {
                    for (int j = i; j < unitPoint; j++)
                    {
                        resultUpper += counters[j].ToString();
                    }
                    break;
                }
            }
            //0の場合は「0」を返す
            if (resultUpper == "")
            {
                resultUpper = "0";
            }

            //単位点から右
            //単位点から右にある0以外の数字を表示する
            for (int i = numRod - 1; i >= unitPoint; i--)
            {
                if (counters[i] != 0)
                {
                    for (int j = unitPoint; j <= i; j++)
                    {
                        resultLower += counters[j].ToString();
                    }
                    break;
                }
            }
            //0の場合は、そのまま
            if (resultLower == "")
            {
                return resultUpper;
            }

            return resultUpper + decimalPointSymbol + resultLower;
        }
    }
}
