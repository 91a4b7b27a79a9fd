// Part of the Unity engine stand-in: its host surface. This is not Unity API: the program that hosts
// the game (the example, the tests) uses it to reset the scene, run frames, and feed input.
using System;
using System.IO;
using UnityEngine.UI;

namespace UnityEngine {

	public static class EngineHost {

		public const float FrameTime = 1f / 60f;

		internal static long frame;

		// Raised once a frame after Update, the event system, invokes and coroutines, before the
		// end-of-frame coroutines and destroys.
		public static event Action Tick;

		// Raised by ResetScene.
		public static event Action SceneReset;

		// Set by the back-key dispatch (EventValneren.BackKey): while true the back key reads as up.
		public static bool BackKeyBlocked { get; set; }

		// Backs Application.persistentDataPath (PlayerPrefs.json is saved there).
		public static string PersistentDataPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "persistent");

		// Destroys every object at once (no messages are sent), drops coroutines, invokes and
		// pending destroys, and resets time, input and reachability. PlayerPrefs are kept.
		public static void ResetScene()
		{
			Scene.Clear();
			Scheduler.Clear();
			Time.now = 0;
			Input.Reset();
			PointerEvents.Reset();
			BackKeyBlocked = false;
			Application.reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Raise(SceneReset);
		}

		// Empties PlayerPrefs; the save file is not read afterwards (nor deleted).
		public static void ClearPrefs()
		{
			PlayerPrefs.Clear();
		}

		// One frame: time; input; Start; Update; the event system; invokes; coroutines; Tick;
		// end-of-frame coroutines; destroys.
		public static void Step()
		{
			frame++;
			Time.now += FrameTime;
			Input.Latch();
			foreach (Component component in Scene.ActiveComponents()) {
				if (component is MonoBehaviour behaviour && !behaviour.started && behaviour.isActiveAndEnabled) {
					behaviour.started = true;
					Messages.Send(behaviour, "Start");
				}
			}
			foreach (Component component in Scene.ActiveComponents()) {
				if (component is MonoBehaviour behaviour && behaviour.started && behaviour.isActiveAndEnabled) {
					Messages.Send(behaviour, "Update");
				}
			}
			PointerEvents.Run();
			Scheduler.RunInvokes();
			Scheduler.ResumeRoutines(false);
			Raise(Tick);
			Scheduler.ResumeRoutines(true);
			Scene.FlushDestroys();
		}

		public static void RunFrames(int n)
		{
			for (int i = 0; i < n; i++) {
				Step();
			}
		}

		// ceil(seconds / FrameTime) frames.
		public static void RunSeconds(float seconds)
		{
			RunFrames((int)Math.Ceiling(seconds / FrameTime - 1e-4));
		}

		// The pointer, in screen coordinates (the same as world ones). The next frame sees the
		// press (GetMouseButtonDown) and the one after a release sees it (GetMouseButtonUp).
		public static void PointerDown(Vector3 screen)
		{
			Input.Move(screen);
			Input.Press(true);
		}

		public static void PointerMove(Vector3 screen)
		{
			Input.Move(screen);
		}

		public static void PointerUp()
		{
			Input.Press(false);
		}

		public static void SetBackKey(bool held)
		{
			Input.HoldBack(held);
		}

		public static void SetReachability(NetworkReachability value)
		{
			Application.reachability = value;
		}

		public static void SetRandomSeed(int seed)
		{
			Random.Seed(seed);
		}

		// If the InputField is active and enabled, sets its text and sends onEndEdit(text); else,
		// as in Unity, the typing goes nowhere.
		public static void TypeText(GameObject inputFieldObject, string text)
		{
			InputField field = inputFieldObject.GetComponent<InputField>();
			if (field.isActiveAndEnabled) {
				field.text = text;
				field.onEndEdit.Invoke(text);
			}
		}

		// Each handler on its own: what one throws is logged (an AggregateException as its parts).
		static void Raise(Action handlers)
		{
			if (handlers == null) {
				return;
			}
			foreach (Action handler in handlers.GetInvocationList()) {
				try {
					handler();
				} catch (AggregateException e) {
					foreach (Exception inner in e.InnerExceptions) {
						Debug.LogException(inner);
					}
				} catch (Exception e) {
					Debug.LogException(e);
				}
			}
		}
	}
}
