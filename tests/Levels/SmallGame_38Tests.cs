/*
 * Checks level 38. Each row shows three numbers a, b, c, and the expected next one is 3c - 3b + a;
 * for example, 1, 4, 9 gives 27 - 12 + 1 = 16.
 */
using UnityEngine.UI;
using Xunit;

public class SmallGame_38Tests : GameTest {

	static int Next(int r)
	{
		int a = int.Parse (Text ("S38_Q" + r + "_1")), b = int.Parse (Text ("S38_Q" + r + "_2")), c = int.Parse (Text ("S38_Q" + r + "_3"));
		return 3 * c - 3 * b + a;
	}

	[Fact]
	public void TypingTheNextNumberOfEachRowWinsAfterAWrongAnswer()
	{
		string email = OpenGame (38);
		// A wrong answer on row 2 first leaves its field enabled and the level open.
		Play ("type S38_Answer2 " + (Next (2) - 1));
		Assert.True (GameScene.Named ("S38_Answer2").GetComponent<InputField> ().enabled);
		Assert.DoesNotContain ("LevelComplete", Showing ());
		Play ("type S38_Answer1 " + Next (1), "type S38_Answer2 " + Next (2));
		AssertWon (email);
		Assert.Empty (Errors ());
	}
}
