// Part of the Unity engine stand-in: the base Object (Unity's null semantics, Destroy, Instantiate)
// and the serialization attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute {
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute {
	}

	public class Object {

		static long made;

		// Creation order: the last-made collider or button wins a hit.
		internal readonly long serial = ++made;
		internal bool destroyed;
		internal string objectName = "";

		public string name {
			get { return GetName(); }
			set { SetName(value); }
		}

		internal virtual string GetName()
		{
			return objectName;
		}

		internal virtual void SetName(string value)
		{
			objectName = value;
		}

		// False once destroyed (and, for a component, while it is attached to no object).
		internal virtual bool IsAlive {
			get { return !destroyed; }
		}

		// As in Unity, a destroyed object, and a component never added to an object, equal null.
		public static bool operator ==(Object x, Object y)
		{
			bool xNull = x is null || !x.IsAlive;
			bool yNull = y is null || !y.IsAlive;
			if (xNull || yNull) {
				return xNull && yNull;
			}
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		public override bool Equals(object other)
		{
			return (other is null || other is Object) && this == (Object)other;
		}

		public override int GetHashCode()
		{
			return serial.GetHashCode();
		}

		public override string ToString()
		{
			return IsAlive ? name + " (" + GetType().FullName + ")" : "null";
		}

		// Carried out at the end of the frame; destroying something twice is harmless.
		public static void Destroy(Object obj)
		{
			if (obj != null) {
				Scene.QueueDestroy(obj);
			}
		}

		// Deep-copies original, its children and their components under parent, as Unity does: the
		// components are made anew (their field initializers run), then their serialized fields are
		// copied, references into the copied tree pointing at the copies. The copy gets Awake and
		// OnEnable only if it ends up active.
		public static GameObject Instantiate(GameObject original, Transform parent)
		{
			if (original == null) {
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CloneTree(original, map);
			copy.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (pair.Key is Component source) {
					CopyFields(source, (Component)pair.Value, map);
				}
			}
			copy.transform.SetParent(parent, false);
			copy.SetActive(original.activeSelf);
			return copy;
		}

		// The copy is made inactive; its children take their original's active flag.
		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name, false);
			map[source] = copy;
			foreach (Component component in source.components) {
				if (component is Transform) {
					map[component] = copy.transform;
				} else {
					var made = (Component)Activator.CreateInstance(component.GetType());
					copy.Attach(made);
					map[component] = made;
				}
			}
			foreach (Transform child in source.transform.children) {
				GameObject childCopy = CloneTree(child.gameObject, map);
				childCopy.transform.SetParent(copy.transform, false);
				childCopy.activeFlag = child.gameObject.activeFlag;
			}
			return copy;
		}

		static void CopyFields(Component source, Component target, Dictionary<Object, Object> map)
		{
			for (Type type = source.GetType(); type != typeof(Object); type = type.BaseType) {
				foreach (FieldInfo field in SerializedFields(type)) {
					field.SetValue(target, CopyValue(field.GetValue(source), map));
				}
			}
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value is Object obj) {
				return map.TryGetValue(obj, out Object copy) ? copy : obj;
			}
			if (value is Array array) {
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) {
					copy.SetValue(CopyValue(array.GetValue(i), map), i);
				}
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>)) {
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) {
					copy.Add(CopyValue(item, map));
				}
				return copy;
			}
			return value;
		}

		// The fields Unity serializes, declared on this very type: public or [SerializeField], not
		// readonly, not [NonSerialized], no delegates and no multi-dimensional arrays.
		internal static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			foreach (FieldInfo field in type.GetFields(flags)) {
				Type t = field.FieldType;
				if ((field.IsPublic || field.IsDefined(typeof(SerializeField), false)) && !field.IsInitOnly && !field.IsDefined(typeof(NonSerializedAttribute), false)
					&& !typeof(Delegate).IsAssignableFrom(t) && !(t.IsArray && t.GetArrayRank() > 1)) {
					yield return field;
				}
			}
		}
	}
}
