using UnityEngine;
using UnityEngine.UI;

public static partial class Levels {

	/// <summary>
	/// Four rows of a, b and c with a field for (a + b) * c.
	/// </summary>
	static GameObject SmallGame_21()
	{
		GameObject level = Prefab<SmallGame_21> ("SmallGame_21");
		for (int q = 1; q <= 4; q++) {
			for (int j = 1; j <= 3; j++) {
				Button ("S21_Button" + q + "_" + j, level, 100 * j - 300, 300 - 150 * q, "0");
			}
			GameObject option = Part ("S21_Option" + q, level, 200, 300 - 150 * q);
			option.AddComponent<Image> ();
			option.AddComponent<InputField> ();
		}
		return level;
	}
}
