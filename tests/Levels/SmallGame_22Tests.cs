/*
 * Checks level 22. The first word reads TIGER, and a link that skips a letter snaps back to its
 * start. Linking letters 1 to 5 in order, for ten words, then wins.
 */
using UnityEngine;
using Xunit;

public class SmallGame_22Tests : GameTest {

	[Fact]
	public void LinkingTheLettersOfTenWordsWinsAfterAWrongLink()
	{
		string email = OpenGame (22);
		Assert.Equal ("TIGER", Text ("S22_Button1") + Text ("S22_Button2") + Text ("S22_Button3") + Text ("S22_Button4") + Text ("S22_Button5"));
		Play ("drag S22_Button1 S22_Button3");
		GameObject first = GameScene.Named ("S22_Button1");
		Assert.Equal (first.transform.position, first.GetComponent<LineRenderer> ().GetPosition (1));
		for (int word = 0; word < 10; word++) {
			for (int k = 1; k < 5; k++) {
				Play ("drag S22_Button" + k + " S22_Button" + (k + 1));
			}
			// The same five button names serve all ten words, with a 0.6 second wait between
			// words.
			Play ("wait 0.6");
		}
		Assert.Empty (Errors ());
		AssertWon (email);
	}
}
