/*
 * Checks level 36. A swipe of 0 -50 on ButtonUp1 leaves it in place. Each of seven pairs then gets
 * six rounds of 0 50 on its ButtonUp and 0 -50 on its ButtonDown, which wins only after the last
 * round.
 */
using UnityEngine;
using Xunit;

public class SmallGame_36Tests : GameTest {

	[Fact]
	public void SwipingEachBarSixTimesItsWayWins()
	{
		string email = OpenGame (36);
		Vector3 start = GameScene.Named ("S36_ButtonUp1").transform.position;
		Play ("swipe S36_ButtonUp1 0 -50", "wait 0.6");
		Assert.Equal (start, GameScene.Named ("S36_ButtonUp1").transform.position);
		for (int i = 1; i <= 7; i++) {
			for (int n = 0; n < 6; n++) {
				Assert.DoesNotContain ("LevelComplete", Showing ());
				Play ("swipe S36_ButtonUp" + i + " 0 50", "wait 0.6", "swipe S36_ButtonDown" + i + " 0 -50", "wait 0.6");
			}
		}
		AssertWon (email);
		Assert.Empty (Errors ());
	}
}
