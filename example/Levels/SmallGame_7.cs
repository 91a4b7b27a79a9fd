using UnityEngine;

public static partial class Levels {

	/// <summary>
	/// Three hint texts and three panels of letter buttons that start on the hints' letters.
	/// </summary>
	static GameObject SmallGame_7()
	{
		GameObject level = Prefab<SmallGame_7> ("SmallGame_7");
		string[] hints = { "EPAPL", "LBLA", "DYTED" };
		for (int q = 1; q <= 3; q++) {
			Label ("S7_Q" + q, level, "");
			GameObject panel = Part ("S7_Panel" + q, level, 30, -60 * q);
			for (int i = 1; i <= hints [q - 1].Length; i++) {
				Button ("S7_Q" + q + "_Button" + i, panel, 30 * i, 0, hints [q - 1].Substring (i - 1, 1));
			}
		}
		return level;
	}
}
