using UnityEngine;

public static partial class Levels {

	/// <summary>
	/// A main ball in the middle of three rings of eight balls, and the holder of the drawn lines.
	/// </summary>
	static GameObject SmallGame_33()
	{
		GameObject level = Prefab<SmallGame_33> ("SmallGame_33");
		Part ("S33_Lines", level, 0, 0);
		Collider ("S33_MainBall", level, 0, 0);
		for (int ring = 1; ring <= 3; ring++) {
			for (int ball = 1; ball <= 8; ball++) {
				double angle = System.Math.PI / 4 * ball;
				Collider ("S33_" + ring + "_" + ball, level, (float)(100 * ring * System.Math.Cos (angle)), (float)(100 * ring * System.Math.Sin (angle)));
			}
		}
		return level;
	}
}
