/*
 * Checks level 13. A swipe of 0 -5 on the first piece is rejected and leaves it at x 200. Four
 * rounds of swipes on both pieces then move it to x -80 (within two decimal places) and win.
 */
using Xunit;

public class SmallGame_13Tests : GameTest {

	[Fact]
	public void SwipingEachPieceFourTimesWinsAfterARejectedSwipe()
	{
		string email = OpenGame (13);
		Play ("swipe S13_Obj1 0 -5", "wait 1");
		Assert.Equal (200, Position ("S13_Obj1"));
		for (int i = 0; i < 4; i++) {
			Play ("swipe S13_Obj1 -5 0", "wait 1", "swipe S13_Obj2 0 5", "wait 1");
		}
		Assert.Equal (-80, Position ("S13_Obj1"), 2);
		Assert.Empty (Errors ());
		AssertWon (email);
	}

	static float Position(string name)
	{
		return GameScene.Named (name).transform.position.x;
	}
}
