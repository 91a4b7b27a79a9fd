/*
 * Checks level 16, where lines are drawn by dragging between answer objects and a line's second
 * point shows where it ended.
 */
using UnityEngine;
using Xunit;

public class SmallGame_16Tests : GameTest {

	[Fact]
	public void LinkingEachAnswerRowEndToEndWinsAfterWrongLinks()
	{
		string email = OpenGame (16);
		Play ("drag S16_Ans1_1 S16_Ans2_8");
		// A link to an object of another row leaves the line's end at its own start.
		Assert.Equal (Position ("S16_Ans1_1"), LineEnd ("S16_Ans1_1"));
		// Taps and three links inside row 1 must not finish the level, even after a two second
		// wait.
		Play ("tap S16_Ans1_5", "tap S16_Ans2_8", "tap S16_Ans3_6", "drag S16_Ans1_1 S16_Ans1_5", "drag S16_Ans1_2 S16_Ans1_5", "drag S16_Ans1_3 S16_Ans1_5", "wait 2");
		Assert.DoesNotContain ("LevelComplete", Showing ());
		// Linking rows 2 and 3 from their first object to their last wins, and the row 2 line now
		// ends on S16_Ans2_8.
		Play ("drag S16_Ans2_1 S16_Ans2_8", "drag S16_Ans3_1 S16_Ans3_6");
		Assert.Equal (Position ("S16_Ans2_8"), LineEnd ("S16_Ans2_1"));
		Assert.Empty (Errors ());
		AssertWon (email);
	}

	static Vector3 Position(string name)
	{
		return GameScene.Named (name).transform.position;
	}

	static Vector3 LineEnd(string name)
	{
		return GameScene.Named (name).GetComponent<LineRenderer> ().GetPosition (1);
	}
}
