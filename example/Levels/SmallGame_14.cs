using UnityEngine;

public static partial class Levels {

	/// <summary>
	/// A 4x4 grid of colour tiles, each gone on its fourth tap.
	/// </summary>
	static GameObject SmallGame_14()
	{
		GameObject level = Prefab<SmallGame_14> ("SmallGame_14");
		for (int i = 1; i <= 4; i++) {
			for (int j = 1; j <= 4; j++) {
				Button ("S14_Button" + i + "_" + j, level, 100 * j, 100 * i);
			}
		}
		return level;
	}
}
