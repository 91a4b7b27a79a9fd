/*
 * Checks level 18. A button dropped on a non-button goes back to its start. Each of six groups is
 * then fixed and the level won.
 */
using UnityEngine;
using Xunit;

public class SmallGame_18Tests : GameTest {

	[Fact]
	public void SwappingEachButtonIntoItsGroupWinsAfterADropOnNothing()
	{
		string email = OpenGame (18);
		Vector3 start = GameScene.Named ("S18_Button1").transform.position;
		Play ("drag S18_Button1 S18_Obj2", "wait 0.6");
		Assert.Equal (start, GameScene.Named ("S18_Button1").transform.position);
		for (int k = 1; k <= 6; k++) {
			// The group's second child is read as what it holds now. When that is another button,
			// dragging the right button onto it swaps the two.
			string held = GameScene.Named ("S18_G" + k).transform.GetChild (1).name;
			if (held != "S18_Button" + k) {
				Play ("drag S18_Button" + k + " " + held, "wait 0.6");
			}
		}
		Assert.Empty (Errors ());
		AssertWon (email);
	}
}
