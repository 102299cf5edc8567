/*
 * Splits a decimal string into its digits, their count, and how many come before the current
 * culture's decimal symbol; Soroban and the operation classes use these to align values by their
 * point.
 */
using System;

namespace Soroban
{
    /// <summary>
    /// 数字列
    /// </summary>
    class StringDigit
    {
        /// <summary>
        /// 桁数
        /// </summary>
        private int numDigit;

        /// <summary>
        /// 小数点の位置（小数値に対して1,2,3,…）
        /// </summary>
        private int decimalPointIndex;

        /// <summary>
        /// 各桁の数字
        /// </summary>
        private int[] digits;

        /// <summary>
        /// 各桁の数字を保持する配列を取得する
        /// </summary>
        public int[] Digits
        {
            get { return digits; }
        }

        /// <summary>
        /// 桁数を取得する
        /// </summary>
        public int NumDigit
        {
            get { return numDigit; }
        }

        /// <summary>
        /// 小数点の位置（小数値に対して1,2,3,…）を取得する
        /// </summary>
        public int DecimalPointIndex
        {
            get { return decimalPointIndex; }
        }

        /// <summary>
        /// 文字列から、各桁の数字、桁数、小数点の位置を取得
        /// </summary>
        /// <param name="s">変換対象文字列</param>
        public StringDigit(string s)
        {
            //現在のCultureでの小数点のシンボルを取得
            string decimalPointSymbol = (0.1).ToString().Substring(1, 1);

            //小数点の位置を取得
            decimalPointIndex = s.IndexOf(decimalPointSymbol);
            // With no symbol, every digit counts as integer: "12.5" gives digits 1, 2, 5 with
            // DecimalPointIndex 2 and NumDigit 3, while "125" gives 3 and 3.
            if (decimalPointIndex >= 0)
            {
                numDigit = s.Length - 1;
            }
            else
            {
                numDigit = s.Length;
                //小数点がない場合は、末尾を小数点の位置とする
                decimalPointIndex = numDigit;
            }

            //桁数分のデータ領域を確保
            digits = new int[numDigit];

            //小数点より前を取得
            for (int i = 0; i < decimalPointIndex; i++)
            {
                // int.Parse throws FormatException on any character that is not a digit, such as a
                // sign or a second decimal symbol.
                digits[i] = int.Parse(s.Substring(i, 1));
            }
            //小数点より後を取得
            for (int i = decimalPointIndex; i < numDigit; i++)
            {
                digits[i] = int.Parse(s.Substring(i + 1, 1));
            }
        }
    }
}
