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

		int rootUnitPointShift;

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
			// Digits are grouped in pairs from the decimal point, so the point moves by an even
			// count; for a decimal point index of 5, (5-1)/2*2 = 4 rods.
			extractedSoroban.UnitPoint -= ((extractedDigit.DecimalPointIndex - 1) / 2) * 2;
			// The root has one digit per pair, so its point shifts by half as much as the
			// radicand's point, with the opposite sign.
			rootUnitPointShift = -((extractedDigit.DecimalPointIndex - 1) / 2);
			for (int i=0; i<(extractedDigit.NumDigit/2); i++) {
				// Skips leading all-zero pairs so the first pair read is nonzero, and counts each
				// skipped pair in the root shift.
				if (extractedSoroban.GetCounter(extractedSoroban.UnitPoint - 2) != 0
					|| extractedSoroban.GetCounter(extractedSoroban.UnitPoint - 1) != 0) {
					break;
				} else {
					extractedSoroban.UnitPoint += 2;
					rootUnitPointShift ++;
				}
			}

			animationRecord.SetBreath();
		}

		public void Calculate() {

			int MINUS_FIRST_INDEX = ((unitPoint) + extractedDigit.NumDigit - extractedDigit.DecimalPointIndex);

			rootSoroban.UnitPoint = (extractedSoroban.UnitPoint - 3);
			doubleRootSoroban.UnitPoint = 2;

			int start_root_uintpoint = rootSoroban.UnitPoint;

			int head = extractedSoroban.GetCounter(extractedSoroban.UnitPoint - 2) * 10 + extractedSoroban.GetCounter(extractedSoroban.UnitPoint - 1);

			// A zero leading pair means no nonzero pair was found; the root stays empty.
			if(head == 0) {
				return;
			}

			// The first root digit is the integer square root of the leading pair; for a pair of
			// 57 it is 7, leaving 57 - 49 = 8.
			int tmpRoot = (int)Math.Sqrt(head);

			rootSoroban.Add(tmpRoot.ToString());
			rootSoroban.UnitPoint += 1;

			extractedSoroban.Subtract((tmpRoot * tmpRoot).ToString());
			extractedSoroban.UnitPoint += 1;

			doubleRootSoroban.Add((2 * tmpRoot).ToString());
			doubleRootSoroban.UnitPoint += 1;

			int startY = extractedSoroban.UnitPoint;
			int startX = extractedSoroban.UnitPoint + 1;
			int ikimono = 2;
			int length = 1;

			// A first digit of 5 or more gives a two-digit double, 10 or more, so the working
			// window starts one rod further left and the trial divisor spans one more rod.
			if (tmpRoot >= 5) {
				startY--;
				ikimono--;
				length++;

			}

			// Stops when the double root reaches the root's starting rods or the window runs past
			// the last rod.
			while (doubleRootSoroban.UnitPoint < start_root_uintpoint-1 &&  startX <= numRod) {

				//	今のところの被開法を計算して商を決める
				extractedSoroban.UnitPoint = startY;

				int speQ = doubleRootSoroban.GetCounter(ikimono-1);
				int n = extractedSoroban.GetCounter(extractedSoroban.UnitPoint - 2) * 10 + extractedSoroban.GetCounter(extractedSoroban.UnitPoint - 1);

				int Q;

				if (n > speQ) {

					Q = n / speQ;
					// A root digit can be at most 9 even when the trial quotient is larger.
					if (Q > 9) {
						Q = 9;
					}

				} else if( n == speQ && extractedSoroban.GetCounter(extractedSoroban.UnitPoint) >= doubleRootSoroban.GetCounter(ikimono)) {

					Q = 1;

				} else {
					Q = 0;
				}

				//	立商
				rootSoroban.Add(Q.ToString());

				//	被開法計算

				//	長生算の場合と同じ手順

				for (int k=0;k<length;k++) {

					int teint = doubleRootSoroban.GetCounter(ikimono-1+k) * Q;

					//	0がないかを確認
					bool zeroFlag = false;

					// Looks for a nonzero rod to the left of the window; only when none is found
					// is the digit lowered and the subtracted amounts added back.
					for (int ksk=startY-1;ksk < extractedSoroban.UnitPoint-1;ksk++) {
						if (extractedSoroban.GetCounter(ksk - 1) > 0) {
							zeroFlag = true;
							break;
						}
					}

					//	0がなければ0を入れて調整
					if (!zeroFlag) {

						int tui = extractedSoroban.GetCounter(extractedSoroban.UnitPoint - 2) * 10 + extractedSoroban.GetCounter(extractedSoroban.UnitPoint - 1);

						while (tui < teint) {

							//	頭を一つ下げて、ステップ１から
							rootSoroban.Subtract("1");
							Q -= 1;

							extractedSoroban.UnitPoint -= k;

							for(int tes=0;tes < k;tes++) {
								extractedSoroban.Add(doubleRootSoroban.GetCounter(ikimono - 1 + tes).ToString());
								extractedSoroban.UnitPoint += 1;
							}

							teint -= doubleRootSoroban.GetCounter(ikimono-1+k);

							// After two corrections the loop stops lowering the digit for this
							// rod.
							if (k >= 2) {
								break;
							}

							tui += doubleRootSoroban.GetCounter(ikimono-2+k) * 10;

						}
					} 

					//	減算して、次へ..
					extractedSoroban.Subtract(teint.ToString());
					extractedSoroban.UnitPoint += 1;

				}

				extractedSoroban.UnitPoint = startX;

				int shouyu2 = Q * Q;

				//	こちらは立商しないとき
				while ((extractedSoroban.GetCounter(extractedSoroban.UnitPoint - 2) * 10 + extractedSoroban.GetCounter(extractedSoroban.UnitPoint - 1)) < shouyu2) {

					//	0がないかを確認
					bool zeroFlag = false;

					for (int ksk=startY-1;ksk < extractedSoroban.UnitPoint-1;ksk++) {
						if (extractedSoroban.GetCounter(ksk - 1) > 0) {
							zeroFlag = true;
							break;
						}
					}

					//	0がなければ0を入れて調整
					if (!zeroFlag) {

						//	頭を一つ下げて、ステップ１から
						rootSoroban.Subtract("1");
						Q --;
						shouyu2 = Q * Q;

						extractedSoroban.UnitPoint -= length;

						for (int i=0;i<length;i++) {
							extractedSoroban.Add(doubleRootSoroban.GetCounter(ikimono-1+i).ToString());
							extractedSoroban.UnitPoint += 1;
						}
					} else {
						break;
					}
				}

				//	減算
				extractedSoroban.Subtract(shouyu2.ToString());

				startX += 2;
				startY ++;

				//	Ｚの計算
				doubleRootSoroban.Add((Q * 2).ToString());
				doubleRootSoroban.UnitPoint += 1;

				length ++;
				rootSoroban.UnitPoint += 1;
				if(startX > MINUS_FIRST_INDEX) {
					MINUS_FIRST_INDEX = startX;
				}

				bool remainFlag = false;

				// Ends early once every rod from the window through the last significant rod is
				// zero, meaning the root is exact.
				for (int ksk=startY-2;ksk <= MINUS_FIRST_INDEX;ksk++) {
					if (extractedSoroban.GetCounter(ksk - 1) != 0) {
						remainFlag = true;
						break;
					}
				}

				if(!remainFlag) {
					break;
				}

			}

			// Undoes the pair shift from SetExtracted so the root's point matches the original
			// radicand.
			rootSoroban.UnitPoint = start_root_uintpoint - rootUnitPointShift;
			animationRecord.SetBreath();

		}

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
