/*
 * Checks level 5, where nine buttons belong in three groups by number. A swipe leaves button 1
 * where it was, and misplaced buttons are then dragged home.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SmallGame_5Tests : GameTest {

	static string Group(int k)
	{
		return GameScene.Named ("S5_Button" + k).transform.parent.name;
	}

	static string Home(int k)
	{
		// Maps buttons 1 to 3 to S5_G1, 4 to 6 to S5_G2 and 7 to 9 to S5_G3; for example, k = 5
		// gives (5 + 2) / 3 = 2.
		return "S5_G" + ((k + 2) / 3);
	}

	[Fact]
	public void SwappingTheButtonsIntoTheirGroupsWins()
	{
		string email = OpenGame (5);
		Vector3 spot = GameScene.Named ("S5_Button1").transform.position;
		Play ("swipe S5_Button1 0 300", "wait 1");
		Assert.Equal (spot, GameScene.Named ("S5_Button1").transform.position);

		for (int k = 1; k <= 9; k++) {
			if (Group (k) != Home (k)) {
				// The partner is a button that sits in k's home group but belongs elsewhere, so
				// each swap puts k in place. First throws if there is none.
				int m = Enumerable.Range (1, 9).First (j => Group (j) == Home (k) && Home (j) != Home (k));
				Play ("drag S5_Button" + k + " S5_Button" + m, "wait 1");
			}
		}
		AssertWon (email);
		Assert.Empty (Errors ());
	}
}
