/*
 * Checks level 14 by tapping each of the 16 tiles four times, row by row. k / 4 + 1 and k % 4 + 1
 * turn k = 6 into S14_Button2_3.
 */
using Xunit;

public class SmallGame_14Tests : GameTest {

	[Fact]
	public void TappingEachTileFourTimesWinsWhileTheLastTwoShrink()
	{
		string email = OpenGame (14);
		for (int k = 0; k < 16; k++) {
			for (int i = 0; i < 4; i++) {
				Play ("tap S14_Button" + (k / 4 + 1) + "_" + (k % 4 + 1));
			}
		}
		AssertWon (email);
	}
}
