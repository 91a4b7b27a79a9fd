using UnityEngine;

public static partial class Levels {

	/// <summary>
	/// Thirteen number buttons, all showing 1.
	/// </summary>
	static GameObject SmallGame_25()
	{
		GameObject level = Prefab<SmallGame_25> ("SmallGame_25");
		for (int i = 1; i <= 13; i++) {
			Button ("S25_Button" + i, level, 20 * i, 0, "1");
		}
		return level;
	}
}
