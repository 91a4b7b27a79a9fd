/*
 * Checks level 27. The one monkey of 42 with the OddMonkey sprite is found through the show
 * command. A tap on monkey 2 must not finish the level, and tapping the odd one wins.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SmallGame_27Tests : GameTest {

	[Fact]
	public void TappingTheOddMonkeyWins()
	{
		string email = OpenGame (27);
		string odd = Enumerable.Range (1, 42).Select (i => "S27_Monkey" + i).Single (name => Commands.Run ("show " + name).Contains ("sprite=\"OddMonkey\""));
		Play ("tap S27_Monkey2", "wait 1.1");
		Assert.NotNull (GameObject.Find (odd));
		Assert.DoesNotContain ("LevelComplete", Showing ());
		Play ("tap " + odd);
		Assert.Empty (Errors ());
		AssertWon (email);
	}
}
