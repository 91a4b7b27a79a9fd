using UnityEngine;

public static partial class Levels {

	/// <summary>
	/// Two rows of three numbers, which the game deals itself, each with a field for the next one.
	/// </summary>
	static GameObject SmallGame_38()
	{
		GameObject level = Prefab<SmallGame_38> ("SmallGame_38");
		for (int r = 1; r <= 2; r++) {
			for (int c = 1; c <= 3; c++) {
				Label ("S38_Q" + r + "_" + c, level, "0");
			}
			Field ("S38_Answer" + r, level, 0, -100 * r);
		}
		return level;
	}
}
