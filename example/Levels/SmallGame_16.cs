using UnityEngine;

public static partial class Levels {

	/// <summary>
	/// A grid of 101 letters and three answer rows of 5, 8 and 6 cells to link end to end.
	/// </summary>
	static GameObject SmallGame_16()
	{
		GameObject level = Prefab<SmallGame_16> ("SmallGame_16");
		for (int i = 0; i < 101; i++) {
			Part ("S16_R" + (i + 1), level, 60 * (i % 11) - 300, 600 - 60 * (i / 11)).AddComponent<UnityEngine.UI.Text> ();
		}
		int[] cells = { 5, 8, 6 };
		for (int i = 1; i <= 3; i++) {
			GameObject row = Part ("S16_Answer" + i, level, -300, -100 * i);
			for (int j = 1; j <= cells [i - 1]; j++) {
				Collider ("S16_Ans" + i + "_" + j, row, 60 * j, 0).AddComponent<LineRenderer> ();
			}
		}
		return level;
	}
}
