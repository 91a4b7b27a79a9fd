using UnityEngine;

public static partial class Levels {

	/// <summary>
	/// One box to tap.
	/// </summary>
	static GameObject SmallGame_28()
	{
		GameObject level = Prefab<SmallGame_28> ("SmallGame_28");
		Collider ("S28_Box", level, 0, 0);
		return level;
	}
}
