using UnityEngine;

public static partial class Levels {

	/// <summary>
	/// 26 number tiles dealt out of order, to be set to 1..26.
	/// </summary>
	static GameObject SmallGame_17()
	{
		GameObject level = Prefab<SmallGame_17> ("SmallGame_17");
		for (int i = 0; i < 26; i++) {
			Button ("S17_Button" + (i + 1), level, 100 * (i % 7) - 300, 300 - 100 * (i / 7), "" + (i * 5 % 26 + 1));
		}
		return level;
	}
}
