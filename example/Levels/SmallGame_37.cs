using UnityEngine;
using UnityEngine.UI;

public static partial class Levels {

	/// <summary>
	/// Four numbers and their sum, which the game deals itself, and the two answer fields.
	/// </summary>
	static GameObject SmallGame_37()
	{
		GameObject level = Prefab<SmallGame_37> ("SmallGame_37");
		foreach (string name in new string[] { "S37_Q1", "S37_Q2", "S37_Q3", "S37_Q4", "S37_AnswerMain" }) {
			Label (name, level, "0");
		}
		Field ("S37_Q1_Answer", level, 0, -100);
		Field ("S37_Q2_Answer", level, 0, -200);
		return level;
	}

	static void Field(string name, GameObject parent, float x, float y)
	{
		GameObject part = Part (name, parent, x, y);
		part.AddComponent<InputField> ();
		part.AddComponent<Image> ();
	}
}
