// Part of the Unity engine stand-in: Time, Input, Application, Debug (logging), SystemInfo, Screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine {

	// Game time, advanced by EngineHost in fixed frames.
	public static class Time {

		internal static double now;

		public static float time {
			get { return (float)now; }
		}

		public static float deltaTime {
			get { return EngineHost.FrameTime; }
		}
	}

	public enum KeyCode {
		Escape = 27
	}

	// The pointer is the mouse (button 0); the back key is Escape. EngineHost feeds both. Presses
	// and releases are queued, one taking effect per frame, so a press and a release made between
	// two frames still show as a down frame and then an up frame.
	public static class Input {

		static readonly Queue<bool> changes = new Queue<bool>();
		static bool lastQueued, held, down, up, backHeld;
		static Vector3 pointer;

		public static Vector3 mousePosition {
			get { return pointer; }
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && down;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && up;
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && held;
		}

		public static bool GetKey(KeyCode key)
		{
			return key == KeyCode.Escape && backHeld && !EngineHost.BackKeyBlocked;
		}

		internal static void Move(Vector3 position)
		{
			pointer = position;
		}

		internal static void Press(bool pressed)
		{
			if (pressed != lastQueued) {
				lastQueued = pressed;
				changes.Enqueue(pressed);
			}
		}

		internal static void HoldBack(bool value)
		{
			backHeld = value;
		}

		// At the start of each frame.
		internal static void Latch()
		{
			down = up = false;
			if (changes.Count > 0) {
				held = changes.Dequeue();
				down = held;
				up = !held;
			}
		}

		internal static void Reset()
		{
			changes.Clear();
			lastQueued = held = down = up = backHeld = false;
		}
	}

	public enum NetworkReachability {
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public enum LogType {
		Error,
		Assert,
		Warning,
		Log,
		Exception
	}

	public static class Application {

		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		// Every log line goes here; the engine itself writes nothing to the console.
		public static event LogCallback logMessageReceived;

		internal static NetworkReachability reachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static NetworkReachability internetReachability {
			get { return reachability; }
		}

		// The folder exists, as on a device.
		public static string persistentDataPath {
			get { return Directory.CreateDirectory(EngineHost.PersistentDataPath).FullName; }
		}

		public static string streamingAssetsPath {
			get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
		}

		// Nothing is opened: the request is logged as "Application.OpenURL: <url>".
		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL: " + url);
		}

		// A handler that throws is skipped: logging must never fail the caller.
		internal static void Log(string condition, string stackTrace, LogType type)
		{
			LogCallback handlers = logMessageReceived;
			if (handlers == null) {
				return;
			}
			foreach (LogCallback handler in handlers.GetInvocationList()) {
				try {
					handler(condition, stackTrace, type);
				} catch (Exception) {
				}
			}
		}
	}

	public static class Debug {

		public static void Log(object message)
		{
			Application.Log(Text(message), "", LogType.Log);
		}

		public static void LogWarning(object message)
		{
			Application.Log(Text(message), "", LogType.Warning);
		}

		public static void LogError(object message)
		{
			Application.Log(Text(message), "", LogType.Error);
		}

		// As Unity reports it: "<ExceptionType>: <message>", with the stack trace apart.
		public static void LogException(Exception exception)
		{
			Application.Log(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "", LogType.Exception);
		}

		static string Text(object message)
		{
			return message is null ? "Null" : message.ToString();
		}
	}

	public static class SystemInfo {

		// Stable for this machine: a hash of its name.
		public static string deviceUniqueIdentifier {
			get { return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant(); }
		}
	}

	public static class Screen {

		public static int width {
			get { return 1080; }
		}

		public static int height {
			get { return 1920; }
		}
	}
}
