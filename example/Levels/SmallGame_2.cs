using UnityEngine;

public static partial class Levels {

	/// <summary>
	/// Sixteen arrow buttons in a 4x4 grid, all pointing up, none on its target.
	/// </summary>
	static GameObject SmallGame_2()
	{
		GameObject level = Prefab<SmallGame_2> ("SmallGame_2");
		for (int i = 0; i < 16; i++) {
			Button ("S2_Button" + (i + 1), level, 20 * (i % 4), -20 * (i / 4));
		}
		return level;
	}
}
