using UnityEngine;

public static partial class Levels {

	/// <summary>
	/// Four buttons, each drawing its own line, above four boxes in the reverse order.
	/// </summary>
	static GameObject SmallGame_24()
	{
		GameObject level = Prefab<SmallGame_24> ("SmallGame_24");
		for (int i = 1; i <= 4; i++) {
			Collider ("S24_Button" + i, level, 20 * i, 40).AddComponent<LineRenderer> ();
			Collider ("S24_Box" + i, level, 20 * (5 - i), -40);
		}
		return level;
	}
}
