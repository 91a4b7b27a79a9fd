using UnityEngine;

public static partial class Levels {

	/// <summary>
	/// Fifteen buttons, each turning the arrow that is its first child.
	/// </summary>
	static GameObject SmallGame_20()
	{
		GameObject level = Prefab<SmallGame_20> ("SmallGame_20");
		for (int i = 0; i < 15; i++) {
			Part ("S20_Arrow", Button ("S20_Button" + (i + 1), level, 200 * (i % 5) - 400, 200 - 200 * (i / 5)), 0, 0);
		}
		return level;
	}
}
