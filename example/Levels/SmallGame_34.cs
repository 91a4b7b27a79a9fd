using UnityEngine;

public static partial class Levels {

	/// <summary>
	/// Five rings side by side; the game turns each to a random angle itself.
	/// </summary>
	static GameObject SmallGame_34()
	{
		GameObject level = Prefab<SmallGame_34> ("SmallGame_34");
		for (int k = 1; k <= 5; k++) {
			Part ("S34_Ring" + k, level, 100 * k - 300, 0).AddComponent<PolygonCollider2D> ();
		}
		return level;
	}
}
