// Stand-in for the maker's EventValneren input package: Touch is the one switch that says whether
// the game's screens take taps. It is on at start and turned back on when the scene is reset.
using System.Collections;
using UnityEngine;

namespace EventValneren {

	public static class Touch {

		static bool isWorking = true;

		static Touch()
		{
			EngineHost.SceneReset += TouchEnable;
		}

		public static void TouchEnable()
		{
			isWorking = true;
		}

		public static void TouchDisable()
		{
			isWorking = false;
		}

		public static bool TouchIsWorking()
		{
			return isWorking;
		}

		// A coroutine: touch off, wait `seconds` of game time, touch on.
		public static IEnumerator TouchPending(float seconds)
		{
			TouchDisable();
			yield return new WaitForSeconds(seconds);
			TouchEnable();
		}
	}
}
