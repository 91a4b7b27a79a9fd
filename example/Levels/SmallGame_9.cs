using UnityEngine;

public static partial class Levels {

	/// <summary>
	/// Thirty-six tiles in a 6x6 grid, each turned an odd number of eighths, so none starts on target.
	/// </summary>
	static GameObject SmallGame_9()
	{
		GameObject level = Prefab<SmallGame_9> ("SmallGame_9");
		for (int i = 0; i < 36; i++) {
			Button ("S9_Button" + (i + 1), level, 20 * (i % 6), -20 * (i / 6)).transform.eulerAngles = new Vector3 (0, 0, 45 * ((2 * (i + i / 6) + 1) % 8));
		}
		return level;
	}
}
