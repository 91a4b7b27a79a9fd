using UnityEngine;

public static partial class Levels {

	/// <summary>
	/// Nine number buttons; the game deals their numbers itself.
	/// </summary>
	static GameObject SmallGame_3()
	{
		GameObject level = Prefab<SmallGame_3> ("SmallGame_3");
		for (int i = 1; i <= 9; i++) {
			Button ("S3_Button" + i, level, 20 * i, 0, "1");
		}
		return level;
	}
}
