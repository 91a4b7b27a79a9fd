// Part of the Unity engine stand-in: Transform and RectTransform. World position is the parent's
// world position plus the local one (parents' rotation and scale are not applied to it). Euler
// angles are kept exactly as added and read in [0, 360), so eight turns of 45 degrees read 0.
using System.Collections.Generic;

namespace UnityEngine {

	public class Transform : Component {

		[SerializeField] Vector3 localPositionValue;
		[SerializeField] Vector3 localScaleValue = Vector3.one;
		[SerializeField] Vector3 eulerValue;

		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition {
			get { return localPositionValue; }
			set { localPositionValue = value; }
		}

		public Vector3 position {
			get { return parentTransform is null ? localPositionValue : parentTransform.position + localPositionValue; }
			set { localPositionValue = parentTransform is null ? value : value - parentTransform.position; }
		}

		public Vector3 localScale {
			get { return localScaleValue; }
			set { localScaleValue = value; }
		}

		// The product of the local scales up the chain.
		public Vector3 lossyScale {
			get {
				Vector3 s = localScaleValue;
				for (Transform p = parentTransform; p is not null; p = p.parentTransform) {
					s = new Vector3(s.x * p.localScaleValue.x, s.y * p.localScaleValue.y, s.z * p.localScaleValue.z);
				}
				return s;
			}
		}

		public Quaternion rotation {
			get { return new Quaternion(eulerValue); }
		}

		public Vector3 eulerAngles {
			get { return eulerValue; }
			set { eulerValue = new Vector3(Angle(value.x), Angle(value.y), Angle(value.z)); }
		}

		public void Rotate(Vector3 eulers)
		{
			eulerAngles = eulerValue + eulers;
		}

		// Into [0, 360); whatever lies within 0.001 of a full turn reads exactly 0, so float error
		// never turns a tiny negative into 359.999.
		static float Angle(float degrees)
		{
			float a = degrees % 360f;
			if (a < 0f) {
				a += 360f;
			}
			return a < 0.001f || a > 359.999f ? 0f : a;
		}

		public Transform parent {
			get { return parentTransform; }
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		List<Transform> Siblings()
		{
			return parentTransform is null ? Scene.roots : parentTransform.children;
		}

		public int GetSiblingIndex()
		{
			return Siblings().FindIndex(t => ReferenceEquals(t, this));
		}

		public void SetSiblingIndex(int index)
		{
			List<Transform> siblings = Siblings();
			siblings.RemoveAll(t => ReferenceEquals(t, this));
			siblings.Insert(index < 0 ? 0 : (index > siblings.Count ? siblings.Count : index), this);
		}

		// worldPositionStays false keeps localPosition, true keeps the world position. The new child
		// goes last; the object's OnEnable/OnDisable run if its activity changes.
		public void SetParent(Transform parent, bool worldPositionStays)
		{
			for (Transform p = parent; p is not null; p = p.parentTransform) {
				if (ReferenceEquals(p, this)) {
					Debug.LogError("Can't make '" + name + "' a child of itself or of its own child.");
					return;
				}
			}
			bool was = gameObject.activeInHierarchy;
			Vector3 world = position;
			Scene.Detach(this);
			parentTransform = parent;
			(parent is null ? Scene.roots : parent.children).Add(this);
			if (worldPositionStays) {
				position = world;
			}
			Scene.ActivityChanged(gameObject, was);
		}
	}

	public sealed class RectTransform : Transform {
	}
}
