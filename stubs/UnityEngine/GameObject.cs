// Part of the Unity engine stand-in: GameObject, Component and the scene they live in (the root
// objects, the name index for Find, activation cascades and the end-of-frame destroys).
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public sealed class GameObject : Object {

		internal readonly List<Component> components = new List<Component>();
		internal bool activeFlag;
		readonly Transform ownTransform;

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool active)
		{
			objectName = name ?? "";
			activeFlag = active;
			ownTransform = new RectTransform();
			Attach(ownTransform);
			Scene.roots.Add(ownTransform);
			Scene.AddName(this);
		}

		internal override void SetName(string value)
		{
			Scene.RemoveName(this);
			objectName = value ?? "";
			if (!destroyed) {
				Scene.AddName(this);
			}
		}

		// Every object's transform is a RectTransform.
		public Transform transform {
			get { return ownTransform; }
		}

		public bool activeSelf {
			get { return activeFlag; }
		}

		public bool activeInHierarchy {
			get {
				if (destroyed) {
					return false;
				}
				for (Transform t = ownTransform; t is not null; t = t.parentTransform) {
					if (!t.gameObject.activeFlag) {
						return false;
					}
				}
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (destroyed || activeFlag == value) {
				return;
			}
			bool was = activeInHierarchy;
			activeFlag = value;
			Scene.ActivityChanged(this, was);
		}

		internal void Attach(Component component)
		{
			component.owner = this;
			components.Add(component);
		}

		// Made with its public parameterless constructor; on an active object it gets Awake and
		// OnEnable at once.
		public T AddComponent<T>() where T : Component
		{
			var component = (T)Activator.CreateInstance(typeof(T));
			Attach(component);
			if (component is MonoBehaviour behaviour && activeInHierarchy) {
				Scene.Wake(behaviour);
			}
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components) {
				if (component is T found) {
					return found;
				}
			}
			return default(T);
		}

		// This object first, then its active children depth first; only on active objects.
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy) {
				return default(T);
			}
			foreach (Component component in Scene.ComponentsUnder(this, true)) {
				if (component is T found) {
					return found;
				}
			}
			return default(T);
		}

		// The first object made, active in the hierarchy, with exactly this name.
		public static GameObject Find(string name)
		{
			return Scene.Find(name);
		}
	}

	public class Component : Object {

		internal GameObject owner;

		public GameObject gameObject {
			get { return owner; }
		}

		public Transform transform {
			get { return owner?.transform; }
		}

		public T GetComponent<T>()
		{
			return owner.GetComponent<T>();
		}

		internal override bool IsAlive {
			get { return !destroyed && owner is not null && !owner.destroyed; }
		}

		internal override string GetName()
		{
			return owner is null ? objectName : owner.name;
		}

		internal override void SetName(string value)
		{
			if (owner is null) {
				objectName = value;
			} else {
				owner.name = value;
			}
		}
	}

	// The scene: root objects in creation order, a name index, and the object lifecycle.
	internal static class Scene {

		internal static readonly List<Transform> roots = new List<Transform>();
		static readonly Dictionary<string, List<GameObject>> byName = new Dictionary<string, List<GameObject>>();
		static readonly List<Object> pendingDestroy = new List<Object>();

		internal static void AddName(GameObject go)
		{
			if (!byName.TryGetValue(go.objectName, out List<GameObject> list)) {
				list = new List<GameObject>();
				byName[go.objectName] = list;
			}
			int at = list.Count;
			while (at > 0 && list[at - 1].serial > go.serial) {
				at--;
			}
			list.Insert(at, go);
		}

		internal static void RemoveName(GameObject go)
		{
			if (byName.TryGetValue(go.objectName, out List<GameObject> list)) {
				list.RemoveAll(o => ReferenceEquals(o, go));
			}
		}

		internal static GameObject Find(string name)
		{
			if (name != null && byName.TryGetValue(name, out List<GameObject> list)) {
				foreach (GameObject go in list) {
					if (go.activeInHierarchy) {
						return go;
					}
				}
			}
			return null;
		}

		// The components of every active object, parents before children, roots in creation order.
		internal static List<Component> ActiveComponents()
		{
			var found = new List<Component>();
			foreach (Transform root in roots.ToArray()) {
				Collect(root.gameObject, found, true);
			}
			return found;
		}

		// The components of go and its children, parents first; with activeOnly, inactive objects
		// and what is under them are passed over.
		internal static List<Component> ComponentsUnder(GameObject go, bool activeOnly)
		{
			var found = new List<Component>();
			Collect(go, found, activeOnly);
			return found;
		}

		static void Collect(GameObject go, List<Component> found, bool activeOnly)
		{
			if (activeOnly && !go.activeFlag) {
				return;
			}
			found.AddRange(go.components);
			foreach (Transform child in go.transform.children) {
				Collect(child.gameObject, found, activeOnly);
			}
		}

		// Called after go's active flag or parent changed; was = active in hierarchy before.
		internal static void ActivityChanged(GameObject go, bool was)
		{
			bool now = go.activeInHierarchy;
			if (now && !was) {
				Activate(go);
			} else if (was && !now) {
				Deactivate(go);
			}
		}

		// Awake (once) and OnEnable, parents before children; each object's activity is checked
		// again before its turn, since an earlier message may have switched it off.
		static void Activate(GameObject go)
		{
			foreach (Component component in go.components.ToArray()) {
				if (component is MonoBehaviour behaviour && go.activeInHierarchy) {
					Wake(behaviour);
				}
			}
			foreach (Transform child in go.transform.children.ToArray()) {
				if (child.gameObject.activeInHierarchy) {
					Activate(child.gameObject);
				}
			}
		}

		internal static void Wake(MonoBehaviour behaviour)
		{
			if (!behaviour.awoken) {
				behaviour.awoken = true;
				Messages.Send(behaviour, "Awake");
			}
			if (behaviour.enabled && !behaviour.enabledCalled && behaviour.IsAlive && behaviour.gameObject.activeInHierarchy) {
				behaviour.enabledCalled = true;
				Messages.Send(behaviour, "OnEnable");
			}
		}

		// OnDisable, parents before children; the objects' coroutines stop.
		static void Deactivate(GameObject go)
		{
			if (go.activeInHierarchy) {
				return;
			}
			foreach (Component component in go.components.ToArray()) {
				if (component is MonoBehaviour behaviour) {
					Disable(behaviour);
				}
			}
			foreach (Transform child in go.transform.children.ToArray()) {
				Deactivate(child.gameObject);
			}
		}

		static void Disable(MonoBehaviour behaviour)
		{
			Scheduler.StopCoroutines(behaviour);
			if (behaviour.enabledCalled) {
				behaviour.enabledCalled = false;
				Messages.Send(behaviour, "OnDisable");
			}
		}

		internal static void QueueDestroy(Object obj)
		{
			if (!pendingDestroy.Exists(o => ReferenceEquals(o, obj))) {
				pendingDestroy.Add(obj);
			}
		}

		// Carries out the frame's Destroy calls (and those their OnDestroy makes).
		internal static void FlushDestroys()
		{
			while (pendingDestroy.Count > 0) {
				Object obj = pendingDestroy[0];
				pendingDestroy.RemoveAt(0);
				if (!obj.destroyed) {
					DestroyNow(obj);
				}
			}
		}

		static void DestroyNow(Object obj)
		{
			if (obj is GameObject go) {
				foreach (Component component in ComponentsUnder(go, false)) {
					if (component is MonoBehaviour behaviour) {
						Finish(behaviour);
					}
				}
				Detach(go.transform);
				MarkDestroyed(go);
			} else if (obj is Transform) {
				Debug.LogError("Can't destroy Transform component of '" + obj.name + "'. Destroy the GameObject instead.");
			} else if (obj is Component component) {
				if (component is MonoBehaviour behaviour) {
					Finish(behaviour);
				}
				component.owner?.components.Remove(component);
				component.destroyed = true;
			} else {
				obj.destroyed = true;
			}
		}

		static void Finish(MonoBehaviour behaviour)
		{
			Disable(behaviour);
			if (behaviour.awoken) {
				Messages.Send(behaviour, "OnDestroy");
			}
		}

		internal static void Detach(Transform t)
		{
			List<Transform> siblings = t.parentTransform is null ? roots : t.parentTransform.children;
			siblings.RemoveAll(s => ReferenceEquals(s, t));
		}

		static void MarkDestroyed(GameObject go)
		{
			RemoveName(go);
			go.destroyed = true;
			foreach (Component component in go.components) {
				component.destroyed = true;
			}
			foreach (Transform child in go.transform.children) {
				MarkDestroyed(child.gameObject);
			}
		}

		// Destroys every object at once, without messages.
		internal static void Clear()
		{
			foreach (Transform root in roots) {
				MarkDestroyed(root.gameObject);
			}
			roots.Clear();
			byName.Clear();
			pendingDestroy.Clear();
		}
	}
}
