// Stand-in for the DOTween tweening library (DG.Tweening): a tween that moves one value of one
// transform. The end value is fixed when the tween is built; the start value is read when the
// tween first plays. A tween whose transform has been destroyed does nothing from then on.
using UnityEngine;

namespace DG.Tweening {

	public abstract class Tweener : Tween {

		internal Transform target;
		internal float duration;
		bool begun;
		bool dead;

		internal Tweener(Transform target, float duration)
		{
			this.target = target;
			this.duration = duration;
		}

		internal override float Cycle {
			get { return duration > 0f ? duration : 0f; }
		}

		internal override bool TargetsGone {
			get { return dead || target == null; }
		}

		internal override void ApplyCycle(float t)
		{
			if (dead) {
				return;
			}
			if (target == null) {
				dead = true;
				return;
			}
			if (!begun) {
				begun = true;
				Begin();
			}
			float f = duration > 0f ? t / duration : 1f;
			if (f < 0f) {
				f = 0f;
			} else if (f > 1f) {
				f = 1f;
			}
			Apply(f);
		}

		// Reads the start value from the target.
		internal abstract void Begin();

		// Sets the target at fraction f (0..1) of the way.
		internal abstract void Apply(float f);

		internal static float Lerp(float a, float b, float f)
		{
			return f >= 1f ? b : a + (b - a) * f;
		}

		internal static Vector3 Lerp(Vector3 a, Vector3 b, float f)
		{
			return new Vector3(Lerp(a.x, b.x, f), Lerp(a.y, b.y, f), Lerp(a.z, b.z, f));
		}
	}

	// Which transform value a Vector3 tween moves.
	internal enum TweenProperty {
		LocalPosition,
		Position,
		LocalScale,
		EulerAngles
	}

	// Moves a position, scale or rotation in a straight line from its start to its end value.
	internal sealed class VectorTweener : Tweener {

		readonly TweenProperty property;
		readonly Vector3 end;
		readonly bool snapping;
		Vector3 start;
		Vector3 to;

		internal VectorTweener(Transform target, TweenProperty property, Vector3 end, float duration, bool snapping) : base(target, duration)
		{
			this.property = property;
			this.end = end;
			this.snapping = snapping;
		}

		internal override void Begin()
		{
			start = Read(target, property);
			to = end;
			if (property == TweenProperty.EulerAngles) {
				// RotateMode.Fast: the shortest way round on each axis.
				to = new Vector3(start.x + DeltaAngle(start.x, end.x), start.y + DeltaAngle(start.y, end.y), start.z + DeltaAngle(start.z, end.z));
			}
		}

		internal override void Apply(float f)
		{
			Vector3 v = Lerp(start, to, f);
			if (snapping) {
				v = new Vector3(System.MathF.Round(v.x), System.MathF.Round(v.y), System.MathF.Round(v.z));
			}
			Write(target, property, v);
		}

		// The signed turn from a to b in (-180, 180].
		static float DeltaAngle(float a, float b)
		{
			float d = (b - a) % 360f;
			if (d > 180f) {
				d -= 360f;
			} else if (d <= -180f) {
				d += 360f;
			}
			return d;
		}

		internal static Vector3 Read(Transform t, TweenProperty property)
		{
			switch (property) {
			case TweenProperty.Position:
				return t.position;
			case TweenProperty.LocalScale:
				return t.localScale;
			case TweenProperty.EulerAngles:
				return t.eulerAngles;
			default:
				return t.localPosition;
			}
		}

		internal static void Write(Transform t, TweenProperty property, Vector3 v)
		{
			switch (property) {
			case TweenProperty.Position:
				t.position = v;
				break;
			case TweenProperty.LocalScale:
				t.localScale = v;
				break;
			case TweenProperty.EulerAngles:
				t.eulerAngles = v;
				break;
			default:
				t.localPosition = v;
				break;
			}
		}
	}

	// Jiggles a scale or rotation around its start value through random points (UnityEngine.Random)
	// and comes back exactly to the start value at the end. A rotation shakes about z only.
	internal sealed class ShakeTweener : Tweener {

		readonly TweenProperty property;
		readonly float strength;
		readonly int vibrato;
		readonly bool fadeOut;
		Vector3 start;
		Vector3[] points;

		internal ShakeTweener(Transform target, TweenProperty property, float duration, float strength, int vibrato, bool fadeOut) : base(target, duration)
		{
			this.property = property;
			this.strength = strength;
			this.vibrato = vibrato;
			this.fadeOut = fadeOut;
		}

		internal override void Begin()
		{
			start = VectorTweener.Read(target, property);
			int count = (int)(vibrato * duration);
			if (count < 2) {
				count = 2;
			}
			points = new Vector3[count + 1];
			points[0] = start;
			for (int i = 1; i < count; i++) {
				float s = fadeOut ? strength * (count - i) / count : strength;
				if (property == TweenProperty.EulerAngles) {
					points[i] = new Vector3(start.x, start.y, start.z + s * UnityEngine.Random.Range(-1f, 1f));
				} else {
					points[i] = new Vector3(start.x + s * UnityEngine.Random.Range(-1f, 1f), start.y + s * UnityEngine.Random.Range(-1f, 1f), start.z + s * UnityEngine.Random.Range(-1f, 1f));
				}
			}
			points[count] = start;
		}

		internal override void Apply(float f)
		{
			if (f >= 1f) {
				VectorTweener.Write(target, property, start);
				return;
			}
			int segments = points.Length - 1;
			float p = f * segments;
			int i = (int)p;
			if (i >= segments) {
				i = segments - 1;
			}
			VectorTweener.Write(target, property, Lerp(points[i], points[i + 1], p - i));
		}
	}
}
