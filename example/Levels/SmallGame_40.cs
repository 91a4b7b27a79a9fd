using UnityEngine;

public static partial class Levels {

	/// <summary>
	/// Fifteen countdown buttons in a grid, each showing its count; the game deals the counts itself.
	/// </summary>
	static GameObject SmallGame_40()
	{
		GameObject level = Prefab<SmallGame_40> ("SmallGame_40");
		for (int i = 0; i < 15; i++) {
			Label ("S40_Text" + (i + 1), Button ("S40_Button" + (i + 1), level, 100 * (i % 5) - 200, 100 - 100 * (i / 5)), "0");
		}
		return level;
	}
}
