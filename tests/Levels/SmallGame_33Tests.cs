/*
 * Checks level 33 by dragging links from the main ball through three rings of eight. Each ring
 * point also links to the next index, and m wraps 8 back to 1.
 */
using Xunit;

public class SmallGame_33Tests : GameTest {

	[Fact]
	public void DrawingEveryLinkOnceWins()
	{
		string email = OpenGame (33);
		for (int n = 1; n <= 8; n++) {
			int m = n % 8 + 1;
			Play ("drag S33_MainBall S33_1_" + n, "drag S33_1_" + n + " S33_2_" + n, "drag S33_1_" + n + " S33_2_" + m, "drag S33_2_" + n + " S33_3_" + n);
			if (n == 8) {
				// An extra link back to the ball before the final link must not finish the level.
				Play ("drag S33_1_1 S33_MainBall", "wait 2");
				Assert.DoesNotContain ("LevelComplete", Showing ());
			}
			Play ("drag S33_2_" + n + " S33_3_" + m);
		}
		AssertWon (email);
		Assert.Empty (Errors ());
	}
}
