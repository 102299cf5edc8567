/*
 * Multiplies two decimal strings on three boards (multiplicand, multiplier, product) that share
 * rod count, base point and animation record. SetMultiplicand must run before SetMultiplier, whose
 * placement reads the multiplicand's integer length, and both must run before Calculate. Calculate
 * takes multiplicand digits from the right, clearing each rod as it goes. For each such digit it
 * adds the product with every multiplier digit, taken left to right, as a two-rod partial product.
 * That product starts just right of the cleared rod and moves one rod right per multiplier digit.
 * For 23 × 45, the passes for 3 leave 135 and the passes for 2 raise it to 1035.
 */
namespace Soroban
{
    /// <summary>
    /// 乗算
    /// </summary>
    class Multiplication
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
        AnimationRecord animationRecord;

        /// <summary>
        /// 被乗数算盤
        /// </summary>
        private Soroban multiplicandSoroban;

        /// <summary>
        /// 乗数算盤
        /// </summary>
        private Soroban multiplierSoroban;

        /// <summary>
        /// 積算盤
        /// </summary>
        private Soroban productSoroban;

        /// <summary>
        /// 被乗数データ
        /// </summary>
        private StringDigit multiplicandDigit;

        /// <summary>
        /// 乗数データ
        /// </summary>
        private StringDigit multiplierDigit;

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="numRod">桁数</param>
        /// <param name="unitPoint">単位点</param>
        /// <param name="animationRecord">アニメーション記録</param>
        public Multiplication(int numRod, int unitPoint, AnimationRecord animationRecord)
        {
            this.unitPoint = unitPoint;
            this.numRod = numRod;
            this.animationRecord = animationRecord;
            multiplicandSoroban = new Soroban(numRod, unitPoint, animationRecord);
            multiplierSoroban = new Soroban(numRod, unitPoint, animationRecord);
            productSoroban = new Soroban(numRod, unitPoint, animationRecord);
        }

        /// <summary>
        /// 単位点の位置（乗算の場合、積の小数点の位置になる）を取得する
        /// </summary>
        public int UnitPoint
        {
            get { return productSoroban.UnitPoint; }
        }

        /// <summary>
        /// 被乗数を入力する
        /// </summary>
        /// <param name="s">入力する文字列</param>
        public void SetMultiplicand(string s)
        {
            multiplicandDigit = new StringDigit(s);
            // The next line moves UnitPoint by the number of fractional digits, so the rightmost
            // digit sits on UnitPoint - 1: "2.3" at unitPoint 12 lands on rods 11 and 12 and
            // UnitPoint becomes 13.
            multiplicandSoroban.Add(s);
            //単位点の位置を右端に設定
            multiplicandSoroban.UnitPoint += multiplicandDigit.NumDigit - multiplicandDigit.DecimalPointIndex;

            animationRecord.SetBreath();
        }

        /// <summary>
        /// 乗数を入力する
        /// </summary>
        /// <param name="s">入力する文字列</param>
        public void SetMultiplier(string s)
        {
            // Reads multiplicandDigit, so SetMultiplicand must already have run.
            multiplierDigit = new StringDigit(s);
            //被乗数とともに桁数を大きくしていくため、足し算による桁数の増加を避ける
            int numDigit = (multiplicandDigit.DecimalPointIndex + multiplierDigit.NumDigit - multiplierDigit.DecimalPointIndex) / 3 * 3 + 3;
            // For 23 × 45, numDigit is (2 + 2 - 2) / 3 * 3 + 3 = 3, so "45" lands on rods 7 and 8
            // with UnitPoint 9, its rightmost digit on UnitPoint - 1.
            multiplierSoroban.UnitPoint -= numDigit;
            multiplierSoroban.Add(s);
            //単位点の位置を右端に設定
            multiplierSoroban.UnitPoint += multiplierDigit.NumDigit - multiplierDigit.DecimalPointIndex;

            animationRecord.SetBreath();
        }

        /// <summary>
        /// 乗算
        /// </summary>
        public void Calculate()
        {
            //被乗数のデータ数分乗算を繰り返す
            for (int i = 0; i < multiplicandDigit.NumDigit; i++)
            {
                //被乗数略算一桁取る
                int multiplicand = multiplicandSoroban.GetCounter(multiplicandSoroban.UnitPoint - 1);

                //被乗数略算一桁下げる
                multiplicandSoroban.Subtract(multiplicand.ToString());

                //積算の位置合わせ
                productSoroban.UnitPoint = multiplicandSoroban.UnitPoint + 2;

                //乗数のデータ数分足す
                for (int index = 0; index < multiplierDigit.NumDigit; index++)
                {
                    //乗数略算1桁取る
                    int multiplier = multiplierSoroban.GetCounter(multiplierSoroban.UnitPoint 
                        - multiplierDigit.NumDigit + index);

                    //積を足しこむ
                    productSoroban.Add((multiplicand * multiplier).ToString());

                    //積の左上1桁下げる
                    productSoroban.UnitPoint += 1;
                }

                //被乗数のもとの桁位置へ
                multiplicandSoroban.UnitPoint -= 1;
            }

            //積の小数点を決定する
            productSoroban.UnitPoint = unitPoint + 1 + multiplierDigit.DecimalPointIndex;

            // The product point is set just above. For 23 × 45 at unitPoint 12, the product 1035
            // lies on rods 11 to 14 and the point is 12 + 1 + 2 = 15.
            animationRecord.SetBreath();
        }

        /// <summary>
        /// データ初期化
        /// </summary>
        /// <param name="unitPoint">単位点</param>
        public void Initialize(int unitPoint)
        {
            // Clears all three boards at the new base so the next operands are not added onto old
            // counters.
            this.unitPoint = unitPoint;
            multiplicandSoroban.Initialize(unitPoint);
            multiplierSoroban.Initialize(unitPoint);
            productSoroban.Initialize(unitPoint);
        }

        /// <summary>
        /// 積の算盤の値を文字列で返す
        /// </summary>
        /// <returns>積の算盤の値</returns>
        public string GetProductAsString()
        {
            return productSoroban.ToString();
        }
    }
}
