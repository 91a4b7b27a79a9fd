// Stand-in for the DOTween tweening library (DG.Tweening): building sequences and setting loops
// and completion callbacks.
namespace DG.Tweening {

	public static class TweenSettingsExtensions {

		public static Sequence Append(this Sequence s, Tween t)
		{
			s.AddAppend(t);
			return s;
		}

		public static Sequence Join(this Sequence s, Tween t)
		{
			s.AddJoin(t);
			return s;
		}

		public static Sequence AppendInterval(this Sequence s, float interval)
		{
			s.AddInterval(interval);
			return s;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}

		// loops: how many times to play (-1: for ever).
		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
		{
			t.loops = loops < 0 ? -1 : loops;
			t.loopType = loopType;
			return t;
		}
	}
}
