using UnityEngine;

public static partial class Levels {

	/// <summary>
	/// Six groups, each with a picture and a button slot; the game deals the buttons among them.
	/// </summary>
	static GameObject SmallGame_18()
	{
		GameObject level = Prefab<SmallGame_18> ("SmallGame_18");
		for (int i = 1; i <= 6; i++) {
			GameObject group = Part ("S18_G" + i, level, 250 * i - 875, 0);
			Part ("S18_Obj" + i, group, 0, -100);
			Button ("S18_Button" + i, group, 0, 100).AddComponent<BoxCollider2D> ();
		}
		return level;
	}
}
