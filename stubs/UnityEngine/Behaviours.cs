// Part of the Unity engine stand-in: Behaviour and MonoBehaviour, the messages sent to scripts by
// name, coroutines and their yield instructions, and Invoke/InvokeRepeating on game time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Behaviour : Component {

		[SerializeField] bool enabledValue = true;

		// On a script, true sends OnEnable and false OnDisable while its object is active.
		public bool enabled {
			get { return enabledValue; }
			set {
				if (enabledValue != value) {
					enabledValue = value;
					(this as MonoBehaviour)?.EnabledChanged();
				}
			}
		}

		public bool isActiveAndEnabled {
			get { return enabledValue && IsAlive && owner.activeInHierarchy; }
		}
	}

	// The base constructor registers nothing: `new SomeBehaviour()` has no side effect, and such a
	// behaviour equals null, as in Unity.
	public class MonoBehaviour : Behaviour {

		internal bool awoken, enabledCalled, started;

		internal void EnabledChanged()
		{
			if (enabled) {
				if (IsAlive && owner.activeInHierarchy) {
					Scene.Wake(this);
				}
			} else if (enabledCalled) {
				enabledCalled = false;
				Messages.Send(this, "OnDisable");
			}
		}

		// Runs the routine at once up to its first yield; not on an inactive object.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Scheduler.StartRoutine(this, routine);
		}

		public void Invoke(string methodName, float time)
		{
			Scheduler.AddInvoke(this, methodName, time, 0f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Scheduler.AddInvoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke(string methodName)
		{
			Scheduler.CancelInvokes(this, methodName);
		}

		public void CancelInvoke()
		{
			Scheduler.CancelInvokes(this, null);
		}
	}

	// Script methods found by name, private or public, declared on the class or a base class.
	internal static class Messages {

		static readonly Dictionary<(Type, string), MethodInfo> found = new Dictionary<(Type, string), MethodInfo>();

		internal static MethodInfo Find(Type type, string name)
		{
			if (!found.TryGetValue((type, name), out MethodInfo method)) {
				const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
				for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType) {
					method = t.GetMethod(name, flags, null, Type.EmptyTypes, null);
				}
				found[(type, name)] = method;
			}
			return method;
		}

		internal static void Send(MonoBehaviour behaviour, string name)
		{
			MethodInfo method = Find(behaviour.GetType(), name);
			if (method != null) {
				Call(behaviour, method);
			}
		}

		// What the method throws is logged; the caller goes on.
		internal static void Call(MonoBehaviour behaviour, MethodInfo method)
		{
			try {
				method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
			} catch (Exception e) {
				Debug.LogException(e);
			}
		}
	}

	public class YieldInstruction {
	}

	public sealed class WaitForSeconds : YieldInstruction {

		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction {
	}

	public class AsyncOperation : YieldInstruction {

		public bool isDone { get; internal set; }
	}

	public sealed class Coroutine : YieldInstruction {

		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal object waitingOn;
		internal double resumeAt;
		internal long yieldFrame;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}
	}

	// Runs coroutines and invokes for the frame loop.
	internal static class Scheduler {

		sealed class Invocation {
			internal MonoBehaviour owner;
			internal string name;
			internal MethodInfo method;
			internal double due;
			internal float repeatRate;
			internal bool cancelled;
		}

		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<Invocation> invocations = new List<Invocation>();

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.IsAlive || !owner.gameObject.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var coroutine = new Coroutine(owner, routine);
			routines.Add(coroutine);
			Advance(coroutine);
			return coroutine;
		}

		// Runs the routine to its next yield and notes what it waits for; a nested IEnumerator is
		// started as a coroutine of its own, which this one waits for.
		static void Advance(Coroutine c)
		{
			bool more;
			try {
				more = c.routine.MoveNext();
			} catch (Exception e) {
				Debug.LogException(e);
				more = false;
			}
			if (!more) {
				c.done = true;
			}
			if (c.done) {
				return;
			}
			object yielded = c.routine.Current;
			c.yieldFrame = EngineHost.frame;
			if (yielded is WaitForSeconds wait) {
				c.resumeAt = Time.now + wait.seconds;
			}
			c.waitingOn = yielded is IEnumerator nested ? StartRoutine(c.owner, nested) : yielded;
		}

		// Resumes the routines whose wait is over: at the end of the frame those waiting for it,
		// otherwise the rest (what was yielded in this very frame waits for the next).
		internal static void ResumeRoutines(bool endOfFrame)
		{
			foreach (Coroutine c in routines.ToArray()) {
				if (!c.done && IsReady(c, endOfFrame)) {
					Advance(c);
				}
			}
			routines.RemoveAll(c => c.done);
		}

		static bool IsReady(Coroutine c, bool endOfFrame)
		{
			if (c.waitingOn is WaitForEndOfFrame) {
				return endOfFrame;
			}
			if (endOfFrame || c.yieldFrame >= EngineHost.frame) {
				return false;
			}
			switch (c.waitingOn) {
			case WaitForSeconds:
				return Time.now >= c.resumeAt - 1e-6;
			case Coroutine nested:
				return nested.done;
			case AsyncOperation operation:
				return operation.isDone;
			case WWW www:
				return www.isDone;
			default:
				return true;
			}
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine c in routines) {
				if (ReferenceEquals(c.owner, owner)) {
					c.done = true;
				}
			}
		}

		// repeatRate 0: once.
		internal static void AddInvoke(MonoBehaviour owner, string name, float time, float repeatRate)
		{
			MethodInfo method = Messages.Find(owner.GetType(), name);
			if (method == null) {
				Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + name + " couldn't be called.");
				return;
			}
			invocations.Add(new Invocation { owner = owner, name = name, method = method, due = Time.now + time, repeatRate = repeatRate });
		}

		internal static void CancelInvokes(MonoBehaviour owner, string name)
		{
			foreach (Invocation i in invocations) {
				if (ReferenceEquals(i.owner, owner) && (name == null || i.name == name)) {
					i.cancelled = true;
				}
			}
		}

		// Calls the due invokes; one that falls due while its object is inactive is skipped.
		internal static void RunInvokes()
		{
			foreach (Invocation i in invocations.ToArray()) {
				if (i.cancelled || Time.now < i.due - 1e-6) {
					continue;
				}
				if (!i.owner.IsAlive) {
					i.cancelled = true;
					continue;
				}
				if (i.repeatRate > 0f) {
					i.due += i.repeatRate;
				} else {
					i.cancelled = true;
				}
				if (i.owner.gameObject.activeInHierarchy) {
					Messages.Call(i.owner, i.method);
				}
			}
			invocations.RemoveAll(i => i.cancelled);
		}

		internal static void Clear()
		{
			foreach (Coroutine c in routines) {
				c.done = true;
			}
			routines.Clear();
			invocations.Clear();
		}
	}
}
