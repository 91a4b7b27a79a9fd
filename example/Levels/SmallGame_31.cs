using UnityEngine;

public static partial class Levels {

	/// <summary>
	/// Forty green and forty red number buttons, each colour under a parent of its own (the game
	/// labels and orders them), and a particle for each colour.
	/// </summary>
	static GameObject SmallGame_31()
	{
		GameObject level = Prefab<SmallGame_31> ("SmallGame_31");
		foreach (string colour in new string[] { "Green", "Red" }) {
			GameObject parent = Part ("S31_" + colour + "s", level, 0, 0);
			float left = colour == "Red" ? 200 : 0;
			for (int i = 0; i < 40; i++) {
				Button ("S31_Button" + colour [0] + (i + 1), parent, left + 20 * (i % 8), 20 * (i / 8), "0");
			}
			Part ("S31_" + colour + "Particle", level, left, -40).AddComponent<ParticleSystem> ();
		}
		return level;
	}
}
