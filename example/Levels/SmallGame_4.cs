using UnityEngine;

public static partial class Levels {

	/// <summary>
	/// Eight dots in a zigzag, each with a round collider; dots 1 to 7 draw a line to the next.
	/// </summary>
	static GameObject SmallGame_4()
	{
		GameObject level = Prefab<SmallGame_4> ("SmallGame_4");
		for (int i = 1; i <= 8; i++) {
			GameObject dot = Part ("S4_Button" + i, level, 30 * i, 30 * (i % 2));
			dot.AddComponent<CircleCollider2D> ();
			if (i < 8) {
				dot.AddComponent<LineRenderer> ();
			}
		}
		return level;
	}
}
