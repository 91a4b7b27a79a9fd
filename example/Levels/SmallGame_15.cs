using UnityEngine;

public static partial class Levels {

	/// <summary>
	/// Three coins to tap five times each, and the particle burst they share.
	/// </summary>
	static GameObject SmallGame_15()
	{
		GameObject level = Prefab<SmallGame_15> ("SmallGame_15");
		for (int i = 1; i <= 3; i++) {
			Button ("S15_Button" + i, level, 200 * i - 400, 0);
		}
		Part ("S15_CoinParticle", level, 0, -300).AddComponent<ParticleSystem> ();
		return level;
	}
}
