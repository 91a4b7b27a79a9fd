using UnityEngine;

public static partial class Levels {

	/// <summary>
	/// Five pieces in a row and their five slots below them, the slots' colliders off until due.
	/// </summary>
	static GameObject SmallGame_23()
	{
		return PiecesAndSlots<SmallGame_23> (23, 5);
	}

	static GameObject PiecesAndSlots<T>(int game, int count) where T : MonoBehaviour
	{
		GameObject level = Prefab<T> ("SmallGame_" + game);
		for (int i = 1; i <= count; i++) {
			Collider ("S" + game + "_Button" + i, level, 20 * i, 40);
			Collider ("S" + game + "_Dmy" + i, level, 20 * i, -40).GetComponent<BoxCollider2D> ().enabled = false;
		}
		return level;
	}
}
