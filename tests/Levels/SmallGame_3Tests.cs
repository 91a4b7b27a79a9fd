/*
 * Checks level 3 by tapping nine buttons to their own numbers. For example, button 2 showing 7
 * needs (2 - 7 + 9) % 9 = 4 taps.
 */
using Xunit;

public class SmallGame_3Tests : GameTest {

	[Fact]
	public void TappingEachButtonToItsNumberWins()
	{
		string email = OpenGame (3);
		for (int k = 1; k <= 9; k++) {
			int taps = (k - int.Parse (Text ("S3_Button" + k)) + 9) % 9;
			for (int i = 0; i < taps; i++) {
				Play ("tap S3_Button" + k);
			}
		}
		AssertWon (email);
	}
}
