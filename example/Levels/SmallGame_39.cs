using UnityEngine;

public static partial class Levels {

	/// <summary>
	/// Three colour buttons; the game colours them itself.
	/// </summary>
	static GameObject SmallGame_39()
	{
		GameObject level = Prefab<SmallGame_39> ("SmallGame_39");
		for (int i = 1; i <= 3; i++) {
			Button ("S39_Answer" + i, level, 100 * i - 200, 0);
		}
		return level;
	}
}
