using UnityEngine;

public static partial class Levels {

	/// <summary>
	/// Six body parts in a row above their six targets, whose colliders start off.
	/// </summary>
	static GameObject SmallGame_6()
	{
		GameObject level = Prefab<SmallGame_6> ("SmallGame_6");
		for (int i = 1; i <= 6; i++) {
			Collider ("S6_BodyPart" + i, level, 30 * i, 0);
			Collider ("S6_BodyPart" + i + "_dmy", level, 30 * i, -100).GetComponent<BoxCollider2D> ().enabled = false;
		}
		return level;
	}
}
