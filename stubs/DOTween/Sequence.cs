// Stand-in for the DOTween tweening library (DG.Tweening): a timeline of tweens. Append puts a tween
// after everything so far, Join starts one together with the last appended one, AppendInterval
// waits. Each step reads its start value when the timeline reaches it.
using System.Collections.Generic;

namespace DG.Tweening {

	public sealed class Sequence : Tween {

		// One step of the timeline: the tween, where it starts, and where it was last put.
		sealed class Step {
			internal Tween tween;
			internal float start;
			internal bool reached;
			internal float last;
		}

		readonly List<Step> steps = new List<Step>();
		float duration;
		float lastInsert;
		float lastT;

		internal Sequence()
		{
		}

		internal override float Cycle {
			get { return duration; }
		}

		internal override bool TargetsGone {
			get {
				if (steps.Count == 0) {
					return false;
				}
				foreach (Step step in steps) {
					if (!step.tween.TargetsGone) {
						return false;
					}
				}
				return true;
			}
		}

		internal void Insert(float at, Tween tween)
		{
			if (tween == null || tween == this || tween.parent != null) {
				return;
			}
			tween.parent = this;
			steps.Add(new Step { tween = tween, start = at });
			lastInsert = at;
			float end = at + tween.FullDuration;
			if (end > duration) {
				duration = end;
			}
		}

		internal void AddAppend(Tween tween)
		{
			Insert(duration, tween);
		}

		internal void AddJoin(Tween tween)
		{
			Insert(lastInsert, tween);
		}

		internal void AddInterval(float interval)
		{
			lastInsert = duration;
			if (interval > 0f) {
				duration += interval;
			}
		}

		internal override void ApplyCycle(float t)
		{
			bool backward = t < lastT;
			lastT = t;
			if (backward) {
				for (int i = steps.Count - 1; i >= 0; i--) {
					Put(steps[i], t, false);
				}
			} else {
				for (int i = 0; i < steps.Count; i++) {
					Put(steps[i], t, true);
				}
			}
		}

		// Moves one step to timeline position t, if that changes where it stands.
		void Put(Step step, float t, bool forward)
		{
			if (!step.reached && t < step.start) {
				return;
			}
			float full = step.tween.FullDuration;
			float local = t - step.start;
			if (local < 0f) {
				local = 0f;
			} else if (local > full) {
				local = full;
			}
			if (step.reached && local == step.last) {
				return;
			}
			step.reached = true;
			step.last = local;
			step.tween.Goto(local);
			if (forward && local >= full && !step.tween.completed) {
				step.tween.completed = true;
				TweenRunner.Fire(step.tween.onComplete);
			}
		}
	}
}
