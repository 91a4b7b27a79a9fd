using UnityEngine;

public static partial class Levels {

	/// <summary>
	/// Five letter buttons, each drawing a line, linked in order to spell each word.
	/// </summary>
	static GameObject SmallGame_22()
	{
		GameObject level = Prefab<SmallGame_22> ("SmallGame_22");
		for (int i = 1; i <= 5; i++) {
			GameObject letter = Collider ("S22_Button" + i, level, 200 * i - 600, 0);
			letter.AddComponent<LineRenderer> ();
			Label ("S22_Letter" + i, letter, "");
		}
		return level;
	}
}
