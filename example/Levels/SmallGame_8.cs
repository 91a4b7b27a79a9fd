using UnityEngine;

public static partial class Levels {

	/// <summary>
	/// Sixteen tiles in a 4x4 grid, turned to mixed multiples of 45 degrees.
	/// </summary>
	static GameObject SmallGame_8()
	{
		GameObject level = Prefab<SmallGame_8> ("SmallGame_8");
		for (int i = 0; i < 16; i++) {
			Button ("S8_Button" + (i + 1), level, 20 * (i % 4), -20 * (i / 4)).transform.eulerAngles = new Vector3 (0, 0, 45 * ((3 * i + 1) % 8));
		}
		return level;
	}
}
