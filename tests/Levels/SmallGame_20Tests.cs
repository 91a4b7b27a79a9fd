/*
 * Checks level 20 by tapping each of 15 arrows until its child reaches the angle listed for it.
 */
using Xunit;

public class SmallGame_20Tests : GameTest {

	[Fact]
	public void TurningEachArrowToItsAngleWins()
	{
		string email = OpenGame (20);
		int[] targets = { 90, 45, 90, 135, 90, 45, 45, 90, 135, 135, 45, 45, 270, 135, 135 };
		for (int k = 1; k <= 15; k++) {
			float angle = GameScene.Named ("S20_Button" + k).transform.GetChild (0).eulerAngles.z;
			// Taps = round(target - z + 360) % 360 / 45. For example, an arrow at 0 with target
			// 135 gets 3 taps; rounding absorbs float error in the Euler angle.
			for (int i = (int)System.Math.Round (targets [k - 1] - angle + 360) % 360 / 45; i > 0; i--) {
				Play ("tap S20_Button" + k);
			}
		}
		AssertWon (email);
	}
}
