/*
 * Checks level 37. It shows four numbers and their sum and asks for two weighted sums, with
 * weights 1,2,3,1 and 2,3,2,2.
 */
using System.Linq;
using UnityEngine.UI;
using Xunit;

public class SmallGame_37Tests : GameTest {

	[Fact]
	public void TypingBothWeightedSumsWinsAfterAWrongAnswerAndASolvedOneTakesNoTyping()
	{
		string email = OpenGame (37);
		int[] q = Enumerable.Range (1, 4).Select (i => int.Parse (Text ("S37_Q" + i))).ToArray ();
		Assert.Equal (q.Sum ().ToString (), Text ("S37_AnswerMain"));
		// For numbers 4, 5, 6, 3 this is 4 + 10 + 18 + 3 = 35.
		int first = q [0] + 2 * q [1] + 3 * q [2] + q [3];
		// A wrong answer leaves the field enabled and the level open.
		Play ("type S37_Q1_Answer " + (first + 1));
		Assert.True (GameScene.Named ("S37_Q1_Answer").GetComponent<InputField> ().enabled);
		Assert.DoesNotContain ("LevelComplete", Showing ());
		// Once answered, a further typed 0 is ignored and the field keeps the right value.
		Play ("type S37_Q1_Answer " + first, "type S37_Q1_Answer 0");
		Assert.Equal (first.ToString (), GameScene.Named ("S37_Q1_Answer").GetComponent<InputField> ().text);
		Play ("type S37_Q2_Answer " + (2 * q [0] + 3 * q [1] + 2 * q [2] + 2 * q [3]));
		AssertWon (email);
		Assert.Empty (Errors ());
	}
}
