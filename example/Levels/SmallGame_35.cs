using UnityEngine;

public static partial class Levels {

	/// <summary>
	/// Nine boxes in a grid, the diamond the game hides under one (tappable once uncovered) and the title.
	/// </summary>
	static GameObject SmallGame_35()
	{
		GameObject level = Prefab<SmallGame_35> ("SmallGame_35");
		for (int k = 0; k < 9; k++) {
			Collider ("S35_Box" + (k + 1), level, 100 * (k % 3) - 100, 100 - 100 * (k / 3));
		}
		Collider ("S35_Diamond", level, 0, -200).GetComponent<BoxCollider2D> ().enabled = false;
		Label ("S35_Title", level, "Find the Diamond.");
		return level;
	}
}
