/*
 * Checks level 7 by cycling letter buttons to spell APPLE, BALL and TEDDY; the first hint reads E
 * P A P L.
 */
using Xunit;

public class SmallGame_7Tests : GameTest {

	[Fact]
	public void SpellingTheThreeHintWordsWins()
	{
		string email = OpenGame (7);
		Assert.Equal ("E P A P L", Text ("S7_Q1"));
		string[] words = { "APPLE", "BALL", "TEDDY" };
		for (int q = 1; q <= 3; q++) {
			for (int i = 1; i <= words [q - 1].Length; i++) {
				string button = "S7_Q" + q + "_Button" + i;
				// Taps wrap mod 26: a button showing X when B is wanted takes ('B' - 'X' + 26) %
				// 26 = 4.
				int taps = (words [q - 1] [i - 1] - Text (button) [0] + 26) % 26;
				for (int t = 0; t < taps; t++) {
					Play ("tap " + button);
				}
			}
		}
		AssertWon (email);
		Assert.Empty (Errors ());
	}
}
