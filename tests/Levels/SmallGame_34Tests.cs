/*
 * Checks level 34 by holding each ring for a time taken from its tilt.
 */
using System.Globalization;
using Xunit;

public class SmallGame_34Tests : GameTest {

	[Fact]
	public void HoldingEachRingUntilUprightWins()
	{
		string email = OpenGame (34);
		for (int k = 1; k <= 5; k++) {
			float z = GameScene.Named ("S34_Ring" + k).transform.eulerAngles.z;
			Assert.InRange (z, 10, 350);
			// The hold is z rounded to 15 degree steps and divided by 60, so 90 degrees gives 6 /
			// 60 = 0.1. InvariantCulture keeps the decimal point.
			Play ("hold S34_Ring" + k + " " + (System.MathF.Round (z / 15) / 60).ToString (CultureInfo.InvariantCulture));
		}
		AssertWon (email);
		Assert.Empty (Errors ());
	}
}
