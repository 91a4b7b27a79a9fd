// Stand-in for the DOTween tweening library (DG.Tweening): the entry point, and the runner that
// plays every tween over game time. A tween made in one frame starts at the next EngineHost.Tick
// and advances by Time.deltaTime at each Tick after; EngineHost.SceneReset drops them all.
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using UnityEngine;

namespace DG.Tweening {

	public static class DOTween {

		public static Sequence Sequence()
		{
			return new Sequence();
		}
	}

	internal static class TweenRunner {

		const float Epsilon = 0.0001f;

		static bool hooked;
		static readonly List<Tween> pending = new List<Tween>();
		static readonly List<Tween> playing = new List<Tween>();
		static readonly List<Exception> errors = new List<Exception>();
		static int generation;

		internal static void Register(Tween tween)
		{
			if (!hooked) {
				hooked = true;
				EngineHost.Tick += OnTick;
				EngineHost.SceneReset += OnSceneReset;
			}
			pending.Add(tween);
		}

		// Calls a tween's OnComplete; what it throws is kept and reported after the frame's tweens
		// have all moved, so one failing callback stops no other tween.
		internal static void Fire(TweenCallback callback)
		{
			if (callback == null) {
				return;
			}
			try {
				callback();
			} catch (Exception e) {
				errors.Add(e);
			}
		}

		static void OnSceneReset()
		{
			pending.Clear();
			playing.Clear();
			generation++;
		}

		static void OnTick()
		{
			int gen = generation;
			foreach (Tween tween in pending) {
				if (tween.parent == null) {
					playing.Add(tween);
				}
			}
			pending.Clear();
			float dt = Time.deltaTime;
			foreach (Tween tween in playing.ToArray()) {
				if (gen != generation) {
					break;
				}
				bool keep;
				try {
					keep = Advance(tween, dt);
				} catch (Exception e) {
					errors.Add(e);
					keep = false;
				}
				if (!keep) {
					playing.Remove(tween);
				}
			}
			if (errors.Count > 0) {
				Exception[] thrown = errors.ToArray();
				errors.Clear();
				if (thrown.Length == 1) {
					ExceptionDispatchInfo.Capture(thrown[0]).Throw();
				}
				throw new AggregateException(thrown);
			}
		}

		// Plays a top-level tween on by dt; false once it is finished or dropped.
		static bool Advance(Tween tween, float dt)
		{
			if (tween.parent != null) {
				return false;
			}
			if (tween.TargetsGone && (tween is Tweener || tween.onComplete == null || tween.loops < 0)) {
				return false;
			}
			tween.elapsed += dt;
			float full = tween.FullDuration;
			bool done = !float.IsInfinity(full) && tween.elapsed >= full - Epsilon;
			if (done) {
				tween.elapsed = full;
			}
			tween.Goto(tween.elapsed);
			if (done) {
				tween.completed = true;
				Fire(tween.onComplete);
				return false;
			}
			return true;
		}
	}
}
