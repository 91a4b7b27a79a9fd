using UnityEngine;

public static partial class Levels {

	/// <summary>
	/// Fourteen dots in a zigzag, each with a circle collider and its own line.
	/// </summary>
	static GameObject SmallGame_29()
	{
		GameObject level = Prefab<SmallGame_29> ("SmallGame_29");
		for (int i = 1; i <= 14; i++) {
			GameObject dot = Part ("S29_Button" + i, level, 20 * i, 20 * (i % 2));
			dot.AddComponent<CircleCollider2D> ();
			dot.AddComponent<LineRenderer> ();
		}
		return level;
	}
}
