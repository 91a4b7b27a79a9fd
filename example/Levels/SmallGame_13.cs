using UnityEngine;

public static partial class Levels {

	/// <summary>
	/// Two pieces to swipe: S13_Obj1 moves left, S13_Obj2 up.
	/// </summary>
	static GameObject SmallGame_13()
	{
		GameObject level = Prefab<SmallGame_13> ("SmallGame_13");
		Collider ("S13_Obj1", level, 200, 0);
		Collider ("S13_Obj2", level, -200, -200);
		return level;
	}
}
