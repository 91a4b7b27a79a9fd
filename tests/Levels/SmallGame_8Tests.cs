/*
 * Checks level 8 by turning tiles 3, 6 and 9 to 180 degrees and tiles 4, 7, 10 and 13 to 0.
 */
using Xunit;

public class SmallGame_8Tests : GameTest {

	static void Turn(int k, int target)
	{
		// Taps = (z - target + 360) % 360 / 45, so a tile at 270 with target 180 needs 2 taps.
		int taps = ((int)GameScene.Named ("S8_Button" + k).transform.eulerAngles.z - target + 360) % 360 / 45;
		for (int i = 0; i < taps; i++) {
			Play ("tap S8_Button" + k);
		}
	}

	[Fact]
	public void TurningTheTilesIntoThePathWins()
	{
		string email = OpenGame (8);
		foreach (int k in new[] { 3, 6, 9 }) {
			Turn (k, 180);
		}
		foreach (int k in new[] { 4, 7, 10, 13 }) {
			Turn (k, 0);
		}
		AssertWon (email);
		Assert.Empty (Errors ());
	}
}
