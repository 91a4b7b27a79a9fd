/*
 * Checks level 26. Tapping the wrong line leaves the first correct mark at zero scale. The right
 * line, plus the circle and box whose colours the questions ask for, then light all three marks.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SmallGame_26Tests : GameTest {

	[Fact]
	public void TappingTheLineAndTheAskedColoursWins()
	{
		string email = OpenGame (26);
		Play ("tap S26_Line2", "wait 1.1");
		Assert.Equal (Vector3.zero, GameScene.Named ("S26_Correct1").transform.localScale);
		Play ("tap S26_Line1", "tap " + Asked ("Circle", 2), "tap " + Asked ("Box", 3), "wait 1");
		for (int k = 1; k <= 3; k++) {
			Assert.NotEqual (Vector3.zero, GameScene.Named ("S26_Correct" + k).transform.localScale);
		}
		Assert.Empty (Errors ());
		AssertWon (email);
	}

	/// <summary>
	/// Takes the third word of the question label, lowercased, as the name of a static Color
	/// property such as red. It then picks the one of six group objects whose show output contains
	/// that colour. Single throws when none or several match.
	/// </summary>
	static string Asked(string group, int question)
	{
		string colour = Text ("S26_LabelQuestion" + question).Split (' ') [2].ToLower ();
		Color wanted = (Color)typeof(Color).GetProperty (colour).GetValue (null);
		return Enumerable.Range (1, 6).Select (i => "S26_" + group + i).Single (name => Commands.Run ("show " + name).Contains (" color=" + wanted + " "));
	}
}
