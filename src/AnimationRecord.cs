namespace Soroban
{
	/// <summary>
	/// 速度を出すために、アニメーションのためのロッドアップデートを非同期に実行する
	/// 計算過程を記録するクラス
	/// </summary>
	class AnimationRecord {

		/// <summary>
		/// Ring buffer size; once it is full, the oldest bead changes are overwritten.
		/// </summary>
		const int MAX_RECORD = 65536;

		int[] counters = new int[MAX_RECORD];

		int[] counterIndexes = new int[MAX_RECORD];

		bool[] animationEnabled = new bool[MAX_RECORD];

		int head;

		int tail;

		int animationIndex;

		public bool Remained {
			get {
				return ! (animationIndex == tail);
			}
		}

		public bool AnimationEnabled {
			get {
				return animationEnabled[animationIndex];
			}
		}

		public int Counter {
			get {
				return counters[animationIndex];
			}
		}

		public int CounterIndex {
			get {
				return counterIndexes[animationIndex];
			}
		}

		/// <summary>
		/// Records a pause between phases; it advances the tail but never moves the head.
		/// </summary>
		public void SetBreath() {
			animationEnabled[tail] = false;
			tail = (tail + 1) % MAX_RECORD;
		}

		public void SetCounter(int counter, int index) {

			animationEnabled[tail] = true;

			counters[tail] = counter;
			counterIndexes[tail] = index;

			tail = (tail + 1) % MAX_RECORD;

			// When the buffer is full the head moves forward to drop the oldest entry, and an
			// animation index still waiting at that entry moves with it.
			if (tail == head) {
				if (animationIndex == head) {
					animationIndex = (animationIndex + 1) % MAX_RECORD;
				}
				head = (head + 1) % MAX_RECORD;
			}
		}

		public void NextAnimation() {
			animationIndex = ((animationIndex+1) % MAX_RECORD);
		}

		/// <summary>
		/// Replay restarts at the head, the oldest change kept.
		/// </summary>
		public void Rewind() {
			animationIndex = head;
		}

		public void Initialize() {
			head = 0;
			tail = 0;
			animationIndex = 0;
		}
	}
}
