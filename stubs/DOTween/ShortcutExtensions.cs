// Stand-in for the DOTween tweening library (DG.Tweening): the transform shortcuts that build tweens.
using UnityEngine;

namespace DG.Tweening {

	/// <summary>
	/// Transform shortcuts build straight-line or shake tweens; RotateMode has only Fast, unlike
	/// DOTween.
	/// </summary>
	public enum RotateMode {
		Fast
	}

	public static class ShortcutExtensions {

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return new VectorTweener(target, TweenProperty.LocalPosition, endValue, duration, snapping);
		}

		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return new VectorTweener(target, TweenProperty.Position, endValue, duration, snapping);
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return new VectorTweener(target, TweenProperty.LocalScale, endValue, duration, false);
		}

		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return new VectorTweener(target, TweenProperty.EulerAngles, endValue, duration, false);
		}

		// randomness (how far off a straight line the shake may go, in degrees) is not imitated.
		public static Tweener DOShakeScale(this Transform target, float duration, float strength, int vibrato, float randomness, bool fadeOut)
		{
			return new ShakeTweener(target, TweenProperty.LocalScale, duration, strength, vibrato, fadeOut);
		}

		/// <summary>
		/// Shakes about z alone, unlike DOTween, whose float strength shakes every axis.
		/// </summary>
		public static Tweener DOShakeRotation(this Transform target, float duration, float strength, int vibrato, float randomness, bool fadeOut)
		{
			return new ShakeTweener(target, TweenProperty.EulerAngles, duration, strength, vibrato, fadeOut);
		}
	}
}
