/*
 * Declares a square-root calculator: initialize, load the radicand, calculate, read the root.
 */
namespace Soroban 
{
	/// <summary>
	/// 開平算のインターフェイスクラスです。
	/// </summary>
	interface ISquareRoot {
		int UnitPoint {get;}
		void SetExtracted(string s);
		void Calculate();
		void Initialize(int unitPoint);
		string GetRootAsString();
	}
}
