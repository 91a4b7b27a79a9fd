using UnityEngine;

public static partial class Levels {

	/// <summary>
	/// Four rows of seven numbered tiles; the game shuffles each row itself.
	/// </summary>
	static GameObject SmallGame_32()
	{
		GameObject level = Prefab<SmallGame_32> ("SmallGame_32");
		for (int r = 1; r <= 4; r++) {
			for (int c = 1; c <= 7; c++) {
				Button ("S32_Button" + r + "_" + c, level, 20 * c - 80, 20 * r - 50, c.ToString ());
			}
		}
		return level;
	}
}
