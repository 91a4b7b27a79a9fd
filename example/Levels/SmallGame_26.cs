using UnityEngine;

public static partial class Levels {

	/// <summary>
	/// Three lines, six circles and six boxes (the game colours them), the two asked colours'
	/// labels, and three ticks hidden at scale 0.
	/// </summary>
	static GameObject SmallGame_26()
	{
		GameObject level = Prefab<SmallGame_26> ("SmallGame_26");
		for (int i = 1; i <= 6; i++) {
			if (i <= 3) {
				Button ("S26_Line" + i, level, 20 * i, 60);
				Part ("S26_Correct" + i, level, 160, 60 - 40 * i).transform.localScale = Vector3.zero;
			}
			Button ("S26_Circle" + i, level, 20 * i, 20);
			Button ("S26_Box" + i, level, 20 * i, -20);
		}
		Label ("S26_LabelQuestion2", level, "");
		Label ("S26_LabelQuestion3", level, "");
		return level;
	}
}
