using UnityEngine;

public static partial class Levels {

	/// <summary>
	/// Three group rows of three button slots; the game deals the nine buttons into the slots.
	/// </summary>
	static GameObject SmallGame_5()
	{
		GameObject level = Prefab<SmallGame_5> ("SmallGame_5");
		for (int g = 0; g < 3; g++) {
			GameObject group = Part ("S5_G" + (g + 1), level, 0, -100 * g);
			for (int i = 3 * g; i < 3 * g + 3; i++) {
				Button ("S5_Button" + (i + 1), group, 30 * i, 0).AddComponent<BoxCollider2D> ();
			}
		}
		return level;
	}
}
