/*
 * Checks level 21. Each of four questions reads three numbers from its buttons and expects (first
 * + second) × third typed into its option field.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SmallGame_21Tests : GameTest {

	[Fact]
	public void TypingEachAnswerWinsAfterAWrongOne()
	{
		string email = OpenGame (21);
		for (int q = 1; q <= 4; q++) {
			int answer = (Number (q, 1) + Number (q, 2)) * Number (q, 3);
			if (q == 1) {
				// Only question 1 first gets a wrong answer, one above the right value. That
				// answer must turn the field red before the right one turns it green.
				Play ("type S21_Option1 " + (answer + 1));
				Assert.Equal (Color.red, GameScene.Named ("S21_Option1").GetComponent<Image> ().color);
			}
			Play ("type S21_Option" + q + " " + answer);
			Assert.Equal (Color.green, GameScene.Named ("S21_Option" + q).GetComponent<Image> ().color);
		}
		AssertWon (email);
	}

	static int Number(int q, int j)
	{
		return int.Parse (Text ("S21_Button" + q + "_" + j));
	}
}
