/*
 * Checks level 25 by tapping each of 13 buttons until it shows its number. For example, button 1
 * showing 12 takes (1 - 12 + 13) % 13 = 2 taps.
 */
using Xunit;

public class SmallGame_25Tests : GameTest {

	[Fact]
	public void TappingEachButtonToItsNumberWins()
	{
		string email = OpenGame (25);
		for (int k = 1; k <= 13; k++) {
			int taps = (k - int.Parse (Text ("S25_Button" + k)) + 13) % 13;
			for (int i = 0; i < taps; i++) {
				Play ("tap S25_Button" + k);
			}
		}
		Assert.Empty (Errors ());
		AssertWon (email);
	}
}
