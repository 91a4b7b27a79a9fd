/*
 * Checks level 19. A button dropped on another button returns to its start. Each of eight buttons
 * dropped on its own object becomes unfindable, and the level is won.
 */
using UnityEngine;
using Xunit;

public class SmallGame_19Tests : GameTest {

	[Fact]
	public void DraggingEachButtonOntoItsTargetWinsAfterADropOnAnotherButton()
	{
		string email = OpenGame (19);
		Vector3 start = GameScene.Named ("S19_Button1").transform.position;
		Play ("drag S19_Button1 S19_Button2", "wait 0.6");
		Assert.Equal (start, GameScene.Named ("S19_Button1").transform.position);
		for (int k = 1; k <= 8; k++) {
			Play ("drag S19_Button" + k + " S19_Obj" + k, "wait 0.8");
			Assert.Null (GameObject.Find ("S19_Button" + k));
		}
		Assert.Empty (Errors ());
		AssertWon (email);
	}
}
