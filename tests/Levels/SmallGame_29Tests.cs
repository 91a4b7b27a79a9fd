/*
 * Checks level 29. A line dragged from dot 1 to dot 3 ends where it starts. Joining dots 1 to 14
 * in sequence then wins, and the last line ends on dot 14.
 */
using UnityEngine;
using Xunit;

public class SmallGame_29Tests : GameTest {

	[Fact]
	public void JoiningTheDotsInOrderWins()
	{
		string email = OpenGame (29);
		Play ("drag S29_Button1 S29_Button3");
		LineRenderer line = GameScene.Named ("S29_Button1").GetComponent<LineRenderer> ();
		Assert.Equal (line.GetPosition (0), line.GetPosition (1));
		for (int k = 1; k <= 13; k++) {
			Play ("drag S29_Button" + k + " S29_Button" + (k + 1));
		}
		Assert.Equal (GameScene.Named ("S29_Button14").transform.position, GameScene.Named ("S29_Button13").GetComponent<LineRenderer> ().GetPosition (1));
		Assert.Empty (Errors ());
		AssertWon (email);
	}
}
