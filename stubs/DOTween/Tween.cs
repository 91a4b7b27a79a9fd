// Stand-in for the DOTween tweening library (DG.Tweening): the base of every tween.
// A tween plays one cycle of Cycle seconds, Loops times (-1: forever), forward each time (Restart)
// or forward then backward (Yoyo), and fires its OnComplete callback once at the end.
using UnityEngine;

namespace DG.Tweening {

	public delegate void TweenCallback();

	public enum LoopType {
		Restart,
		Yoyo
	}

	public abstract class Tween {

		internal int loops = 1;
		internal LoopType loopType = LoopType.Restart;
		internal TweenCallback onComplete;
		internal Sequence parent;

		// Where the tween stands: seconds played (for a tween played by itself), the loop it is in,
		// and whether it has been played to its end.
		internal float elapsed;
		int currentLoop;
		internal bool completed;

		internal Tween()
		{
			TweenRunner.Register(this);
		}

		// The length of one cycle, in seconds.
		internal abstract float Cycle { get; }

		// Sets the target(s) to where they stand at position t (0..Cycle) of one cycle.
		internal abstract void ApplyCycle(float t);

		// True when every transform this tween moves has been destroyed.
		internal abstract bool TargetsGone { get; }

		// The whole length, all loops included (infinite for endless loops).
		internal float FullDuration {
			get {
				if (loops < 0) {
					return float.PositiveInfinity;
				}
				return Cycle * (loops == 0 ? 1 : loops);
			}
		}

		internal int LoopCount {
			get { return loops == 0 ? 1 : loops; }
		}

		// Puts the tween at `elapsed` seconds from its start (0..FullDuration), passing through
		// the end of every loop crossed on the way.
		internal void Goto(float elapsed)
		{
			float cycle = Cycle;
			if (cycle <= 0f) {
				ApplyCycle(0f);
				return;
			}
			int loop = (int)(elapsed / cycle);
			float pos = elapsed - loop * cycle;
			if (loops >= 0 && loop >= LoopCount) {
				loop = LoopCount - 1;
				pos = cycle;
			}
			// Never run through more than two loop ends in one step: a long frame on a very short
			// endless tween must not loop for ever.
			if (loop - currentLoop > 2) {
				currentLoop = loop - 2;
			}
			while (currentLoop < loop) {
				ApplyCycle(IsBackward(currentLoop) ? 0f : cycle);
				currentLoop++;
				if (loopType == LoopType.Restart) {
					ApplyCycle(0f);
				}
			}
			ApplyCycle(IsBackward(loop) ? cycle - pos : pos);
		}

		bool IsBackward(int loop)
		{
			return loopType == LoopType.Yoyo && loop % 2 == 1;
		}
	}
}
