using UnityEngine;

public static partial class Levels {

	/// <summary>
	/// Forty-two monkeys in a 7x6 grid; monkey 1 holds the odd picture, which the game hands on.
	/// </summary>
	static GameObject SmallGame_27()
	{
		GameObject level = Prefab<SmallGame_27> ("SmallGame_27");
		Sprite normal = GameScene.Picture ("Monkey");
		Sprite odd = GameScene.Picture ("OddMonkey");
		for (int i = 0; i < 42; i++) {
			GameObject monkey = Collider ("S27_Monkey" + (i + 1), level, 20 * (i % 7), 20 * (i / 7));
			monkey.AddComponent<UnityEngine.UI.Image> ().sprite = i == 0 ? odd : normal;
			monkey.AddComponent<Canvas> ();
		}
		return level;
	}
}
