using UnityEngine;

public static partial class Levels {

	/// <summary>
	/// Seven bars to swipe up, low on the left, and seven to swipe down, high on the right.
	/// </summary>
	static GameObject SmallGame_36()
	{
		GameObject level = Prefab<SmallGame_36> ("SmallGame_36");
		for (int i = 1; i <= 7; i++) {
			Collider ("S36_ButtonUp" + i, level, 40 * i - 320, -100);
			Collider ("S36_ButtonDown" + i, level, 40 * i + 20, 100);
		}
		return level;
	}
}
