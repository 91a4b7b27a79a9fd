/*
 * Checks level 4. A line from dot 1 to dot 3 ends back on dot 1. Joining dots 1 to 8 in order then
 * ends each line on the next dot and wins.
 */
using UnityEngine;
using Xunit;

public class SmallGame_4Tests : GameTest {

	static Vector3 LineEnd(int k)
	{
		return GameScene.Named ("S4_Button" + k).GetComponent<LineRenderer> ().GetPosition (1);
	}

	[Fact]
	public void JoiningTheDotsInOrderWins()
	{
		string email = OpenGame (4);
		Play ("drag S4_Button1 S4_Button3");
		Assert.Equal (GameScene.Named ("S4_Button1").transform.position, LineEnd (1));

		for (int k = 1; k < 8; k++) {
			Play ("drag S4_Button" + k + " S4_Button" + (k + 1));
			Assert.Equal (GameScene.Named ("S4_Button" + (k + 1)).transform.position, LineEnd (k));
		}
		AssertWon (email);
		Assert.Empty (Errors ());
	}
}
