/*
 * Checks level 17 by tapping each of 26 tiles until it shows its own number.
 */
using Xunit;

public class SmallGame_17Tests : GameTest {

	[Fact]
	public void TappingEachTileToItsNumberWins()
	{
		string email = OpenGame (17);
		for (int k = 1; k <= 26; k++) {
			// The count wraps mod 26. For example, tile 3 showing 25 needs (3 - 25 + 26) % 26 = 4
			// taps, and the assertion below confirms the result.
			int taps = (k - int.Parse (Text ("S17_Button" + k)) + 26) % 26;
			for (int i = 0; i < taps; i++) {
				Play ("tap S17_Button" + k);
			}
			Assert.Equal ("" + k, Text ("S17_Button" + k));
		}
		AssertWon (email);
	}
}
