// Stand-in for the maker's EventValneren input package: BackKey is the device's back-key dispatch.
// Disabling it blocks the back key (EngineHost.BackKeyBlocked); BackKeyPending blocks it now and
// lets it through again after some game time, checked at each EngineHost.Tick.
using UnityEngine;

namespace EventValneren {

	public static class BackKey {

		static bool isPending;
		static float dueTime;

		static BackKey()
		{
			EngineHost.Tick += OnTick;
			EngineHost.SceneReset += OnSceneReset;
		}

		public static void BackKeyEnable()
		{
			isPending = false;
			EngineHost.BackKeyBlocked = false;
		}

		public static void BackKeyDisable()
		{
			isPending = false;
			EngineHost.BackKeyBlocked = true;
		}

		public static void BackKeyPending(float seconds)
		{
			EngineHost.BackKeyBlocked = true;
			isPending = true;
			dueTime = Time.time + seconds;
		}

		static void OnTick()
		{
			if (isPending && Time.time >= dueTime - 0.0001f) {
				BackKeyEnable();
			}
		}

		static void OnSceneReset()
		{
			isPending = false;
		}
	}
}
