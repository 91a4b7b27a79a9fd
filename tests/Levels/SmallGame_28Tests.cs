/*
 * Checks level 28: one tap on the box and a two second wait win it.
 */
using Xunit;

public class SmallGame_28Tests : GameTest {

	[Fact]
	public void TappingTheBoxWins()
	{
		string email = OpenGame (28);
		Play ("tap S28_Box", "wait 2");
		Assert.Empty (Errors ());
		AssertWon (email);
	}
}
