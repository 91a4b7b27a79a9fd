using UnityEngine;

public static partial class Levels {

	/// <summary>
	/// Six tiles in a row and their six slots below them, the slots' colliders off until due.
	/// </summary>
	static GameObject SmallGame_30()
	{
		return PiecesAndSlots<SmallGame_30> (30, 6);
	}
}
