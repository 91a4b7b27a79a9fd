/*
 * Checks level 6. A body part dropped on another part goes back. Each of six parts dropped on its
 * _dmy target then makes that target unfindable, and the level is won.
 */
using UnityEngine;
using Xunit;

public class SmallGame_6Tests : GameTest {

	[Fact]
	public void DroppingEachPartOnItsTargetWins()
	{
		string email = OpenGame (6);
		Vector3 spot = GameScene.Named ("S6_BodyPart1").transform.position;
		Play ("drag S6_BodyPart1 S6_BodyPart2", "wait 1");
		Assert.Equal (spot, GameScene.Named ("S6_BodyPart1").transform.position);

		for (int k = 1; k <= 6; k++) {
			Play ("drag S6_BodyPart" + k + " S6_BodyPart" + k + "_dmy", "wait 0.5");
			Assert.Null (GameObject.Find ("S6_BodyPart" + k + "_dmy"));
		}
		AssertWon (email);
		Assert.Empty (Errors ());
	}
}
