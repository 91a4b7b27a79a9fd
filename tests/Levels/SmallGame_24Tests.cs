/*
 * Checks level 24. A line dragged to the wrong box ends where it starts, and that box stays. Each
 * button's line to its own box then removes that box, and the last one wins.
 */
using UnityEngine;
using Xunit;

public class SmallGame_24Tests : GameTest {

	[Fact]
	public void DrawingALineFromEachButtonToItsBoxWins()
	{
		string email = OpenGame (24);
		Play ("drag S24_Button1 S24_Box2", "wait 1");
		LineRenderer line = GameScene.Named ("S24_Button1").GetComponent<LineRenderer> ();
		Assert.Equal (line.GetPosition (0), line.GetPosition (1));
		Assert.NotNull (GameObject.Find ("S24_Box2"));
		for (int k = 1; k <= 4; k++) {
			Play ("drag S24_Button" + k + " S24_Box" + k, "wait 1.1");
			Assert.Null (GameObject.Find ("S24_Box" + k));
		}
		Assert.Empty (Errors ());
		AssertWon (email);
	}
}
