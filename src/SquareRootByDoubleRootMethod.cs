/*
 * Extracts a square root digit by digit on three Soroban instances that share one AnimationRecord:
 * one holds the radicand as it is reduced, one builds the root, and one holds twice the root found
 * so far. SetExtracted loads the number and shifts its unit point by whole digit pairs, skipping
 * leading zero pairs. Calculate takes the first root digit from the leading pair. For each further
 * digit it estimates a quotient from the doubled root, subtracts doubled root times quotient and
 * then the quotient squared. It steps the quotient down when the rods above hold nothing to borrow
 * from. Calls are expected in the order Initialize, SetExtracted, Calculate, GetRootAsString.
 */
using System;

namespace Soroban
{
	/// <summary>
	/// 倍根開平と正方開平を実装したクラス
	/// </summary>
	class SquareRootByDoubleRootMethod : ISquareRoot {

		int unitPoint;

		int numRod;

		AnimationRecord animationRecord;

		Soroban extractedSoroban;

		Soroban rootSoroban;

		Soroban doubleRootSoroban;

		StringDigit extractedDigit;

		/// <summary>
		/// Counts the digit pairs the radicand was moved. It is set in SetExtracted and undone on
		/// the root's unit point at the end of Calculate.
		/// </summary>
		int rootUnitPointShift;

		/// <summary>
		/// All three counters record into the same AnimationRecord, so their rod changes replay as
		/// one sequence.
		/// </summary>
		public SquareRootByDoubleRootMethod(int numRod, int unitPoint, AnimationRecord animationRecord) {

			this.unitPoint = unitPoint;
			this.numRod = numRod;
			this.animationRecord = animationRecord;
			this.extractedSoroban = new Soroban(numRod, unitPoint, animationRecord);
			this.rootSoroban = new Soroban(numRod, unitPoint, animationRecord);
			this.doubleRootSoroban = new Soroban(numRod, unitPoint, animationRecord);
		}

		public int UnitPoint {
			get {
				return rootSoroban.UnitPoint;
			}
		}

		public void SetExtracted(string s) {
			extractedDigit = new StringDigit(s);

			extractedSoroban.Add(s);
			// The shift is always whole pairs. DecimalPointIndex 5 gives (4/2)*2 = 4 rods and a
			// root shift of -2; 4 gives 2 rods and -1.
			extractedSoroban.UnitPoint -= ((extractedDigit.DecimalPointIndex - 1) / 2) * 2;
			rootUnitPointShift = -((extractedDigit.DecimalPointIndex - 1) / 2);
			// Each all-zero pair just before the unit point moves it two rods and the root shift
			// by one. The loop stops at the first nonzero pair or after NumDigit/2 pairs.
			for (int i=0; i<(extractedDigit.NumDigit/2); i++) {
				if (extractedSoroban.GetCounter(extractedSoroban.UnitPoint - 2) != 0
					|| extractedSoroban.GetCounter(extractedSoroban.UnitPoint - 1) != 0) {
					break;
				} else {
					extractedSoroban.UnitPoint += 2;
					rootUnitPointShift ++;
				}
			}

			// SetBreath appends a record entry with animation disabled after the loaded radicand.
			animationRecord.SetBreath();
		}

		public void Calculate() {

			int displayLowerLimitNum = unitPoint + extractedDigit.NumDigit - extractedDigit.DecimalPointIndex;

			rootSoroban.UnitPoint = extractedSoroban.UnitPoint - 3;
			doubleRootSoroban.UnitPoint = 2;

			int startRootUnitPoint = rootSoroban.UnitPoint;

			// The leading pair is read as a two-digit number, e.g. rods 2 and 0 give 20.
			int head = extractedSoroban.GetCounter(extractedSoroban.UnitPoint - 2) * 10 + extractedSoroban.GetCounter(extractedSoroban.UnitPoint - 1);

			// A zero leading pair returns with no root digits and no SetBreath entry.
			if(head == 0) {
				return;
			}

			// The first digit is the floor of the square root. Head 20 gives 4, leaving 20 - 16 =
			// 4 and a doubled root of 8.
			int tmpRoot = (int)Math.Sqrt(head);

			rootSoroban.Add(tmpRoot.ToString());
			rootSoroban.UnitPoint += 1;

			extractedSoroban.Subtract((tmpRoot * tmpRoot).ToString());
			extractedSoroban.UnitPoint += 1;

			doubleRootSoroban.Add((2 * tmpRoot).ToString());
			doubleRootSoroban.UnitPoint += 1;

			int inputPointForExtracted = extractedSoroban.UnitPoint;
			int inputPointForSquare = extractedSoroban.UnitPoint + 1;
			int doubleRootHeadPoint = 2;
			int length = 1;

			// A first digit of 5 or more makes the doubled root two digits (10 to 18). The window
			// moves one rod and length starts at 2, e.g. 7 gives 14.
			if (tmpRoot >= 5) {
				inputPointForExtracted--;
				doubleRootHeadPoint--;
				length++;

			}

			while (doubleRootSoroban.UnitPoint < startRootUnitPoint-1 &&  inputPointForSquare <= numRod) {

				//	今のところの被開法を計算して商を決める
				extractedSoroban.UnitPoint = inputPointForExtracted;

				int divisor = doubleRootSoroban.GetCounter(doubleRootHeadPoint-1);
				int extracted = extractedSoroban.GetCounter(extractedSoroban.UnitPoint - 2) * 10 + extractedSoroban.GetCounter(extractedSoroban.UnitPoint - 1);

				int quotient;

				// The estimate is the window over the doubled root's leading digit, capped at 9,
				// e.g. 40 / 8 = 5. On a tie the quotient is 1 only if the next rods compare as
				// large enough; otherwise it is 0.
				if (extracted > divisor) {

					quotient = extracted / divisor;
					if (quotient > 9) {
						quotient = 9;
					}

				} else if( extracted == divisor && extractedSoroban.GetCounter(extractedSoroban.UnitPoint) >= doubleRootSoroban.GetCounter(doubleRootHeadPoint)) {

					quotient = 1;

				} else {
					quotient = 0;
				}

				//	立商
				rootSoroban.Add(quotient.ToString());

				//	被開法計算

				//	長生算の場合と同じ手順

				for (int k=0;k<length;k++) {

					int subtrahend = doubleRootSoroban.GetCounter(doubleRootHeadPoint-1+k) * quotient;

					//	0がないかを確認
					bool upperRodIsFlagged = false;

					// Any nonzero rod above the window means a borrow is available, so no
					// correction is needed.
					for (int j=inputPointForExtracted-1;j < extractedSoroban.UnitPoint-1;j++) {
						if (extractedSoroban.GetCounter(j - 1) > 0) {
							upperRodIsFlagged = true;
							break;
						}
					}

					//	0がなければ0を入れて調整
					if (!upperRodIsFlagged) {

						int extracted2digit = extractedSoroban.GetCounter(extractedSoroban.UnitPoint - 2) * 10 + extractedSoroban.GetCounter(extractedSoroban.UnitPoint - 1);

						// Lowering the quotient by one over-subtracted each earlier product by its
						// doubled-root digit. The loop adds those k digits back, shrinks the
						// subtrahend by the current digit, and widens the window by the previous
						// digit times 10.
						while (extracted2digit < subtrahend) {

							//	頭を一つ下げて、ステップ１から
							rootSoroban.Subtract("1");
							quotient -= 1;

							extractedSoroban.UnitPoint -= k;

							for(int j=0;j < k;j++) {
								extractedSoroban.Add(doubleRootSoroban.GetCounter(doubleRootHeadPoint - 1 + j).ToString());
								extractedSoroban.UnitPoint += 1;
							}

							subtrahend -= doubleRootSoroban.GetCounter(doubleRootHeadPoint-1+k);

							if (k >= 2) {
								break;
							}

							extracted2digit += doubleRootSoroban.GetCounter(doubleRootHeadPoint-2+k) * 10;

						}
					} 

					//	減算して、次へ..
					extractedSoroban.Subtract(subtrahend.ToString());
					extractedSoroban.UnitPoint += 1;

				}

				extractedSoroban.UnitPoint = inputPointForSquare;

				int quotientSquare = quotient * quotient;

				//	こちらは立商しないとき
				while ((extractedSoroban.GetCounter(extractedSoroban.UnitPoint - 2) * 10 + extractedSoroban.GetCounter(extractedSoroban.UnitPoint - 1)) < quotientSquare) {

					//	0がないかを確認
					bool upperRodIsFlagged = false;

					for (int j=inputPointForExtracted-1;j < extractedSoroban.UnitPoint-1;j++) {
						if (extractedSoroban.GetCounter(j - 1) > 0) {
							upperRodIsFlagged = true;
							break;
						}
					}

					//	0がなければ0を入れて調整
					if (!upperRodIsFlagged) {

						//	頭を一つ下げて、ステップ１から
						rootSoroban.Subtract("1");
						quotient --;
						quotientSquare = quotient * quotient;

						extractedSoroban.UnitPoint -= length;

						for (int i=0;i<length;i++) {
							extractedSoroban.Add(doubleRootSoroban.GetCounter(doubleRootHeadPoint-1+i).ToString());
							extractedSoroban.UnitPoint += 1;
						}
					} else {
						break;
					}
				}

				//	減算
				extractedSoroban.Subtract(quotientSquare.ToString());

				inputPointForSquare += 2;
				inputPointForExtracted ++;

				//	Ｚの計算
				doubleRootSoroban.Add((quotient * 2).ToString());
				doubleRootSoroban.UnitPoint += 1;

				length ++;
				rootSoroban.UnitPoint += 1;
				if(inputPointForSquare > displayLowerLimitNum) {
					displayLowerLimitNum = inputPointForSquare;
				}

				bool haveRemainder = false;

				// No nonzero rod in the remaining range means the root is exact, so the loop ends
				// early.
				for (int j=inputPointForExtracted-2;j <= displayLowerLimitNum;j++) {
					if (extractedSoroban.GetCounter(j - 1) != 0) {
						haveRemainder = true;
						break;
					}
				}

				if(!haveRemainder) {
					break;
				}

			}

			// Restores the root's unit point by undoing the pair shift made in SetExtracted.
			rootSoroban.UnitPoint = startRootUnitPoint - rootUnitPointShift;
			animationRecord.SetBreath();

		}

		/// <summary>
		/// Resets the three counters only; the animation record and the loaded radicand are left as
		/// they are.
		/// </summary>
		public void Initialize(int unitPoint) {
			this.unitPoint = unitPoint;

			extractedSoroban.Initialize(unitPoint);
			rootSoroban.Initialize(unitPoint);
			doubleRootSoroban.Initialize(unitPoint);
		}

		public string GetRootAsString() {
			return rootSoroban.ToString();
		}
	}
}
