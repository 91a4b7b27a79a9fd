using UnityEngine;

public static partial class Levels {

	/// <summary>
	/// Eight buttons, dealt among their slots by the game, and the eight targets they match.
	/// </summary>
	static GameObject SmallGame_19()
	{
		GameObject level = Prefab<SmallGame_19> ("SmallGame_19");
		for (int i = 1; i <= 8; i++) {
			Collider ("S19_Button" + i, level, 200 * i - 900, 200);
			Collider ("S19_Obj" + i, level, 200 * i - 900, -200).GetComponent<BoxCollider2D> ().enabled = false;
		}
		return level;
	}
}
