/*
 * Checks level 31. Tapping the G button labelled 2 first leaves it in place. Tapping the G and R
 * buttons labelled 1 to 40, in turn, then wins.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SmallGame_31Tests : GameTest {

	[Fact]
	public void TappingTheNumbersInOrderWins()
	{
		string email = OpenGame (31);
		string two = Labelled ("G", 2);
		Play ("tap " + two);
		Assert.NotNull (GameObject.Find (two));
		for (int n = 1; n <= 40; n++) {
			Play ("tap " + Labelled ("G", n), "tap " + Labelled ("R", n));
		}
		Assert.Empty (Errors ());
		AssertWon (email);
	}

	/// <summary>
	/// Searches the 40 buttons of that letter for an active one whose text is n. First throws when
	/// none matches.
	/// </summary>
	static string Labelled(string colour, int n)
	{
		return Enumerable.Range (1, 40).Select (k => "S31_Button" + colour + k).First (name => GameObject.Find (name) != null && Text (name) == "" + n);
	}
}
