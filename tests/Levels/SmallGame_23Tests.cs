/*
 * Checks level 23. Piece 2 dropped on its slot before piece 1 goes back, and the slot stays.
 * Placing pieces 1 to 5 in order then wins.
 */
using UnityEngine;
using Xunit;

public class SmallGame_23Tests : GameTest {

	[Fact]
	public void DroppingEachPieceOnItsSlotInOrderWins()
	{
		string email = OpenGame (23);
		Vector3 start = GameScene.Named ("S23_Button2").transform.position;
		Play ("drag S23_Button2 S23_Dmy2", "wait 1");
		Assert.Equal (start, GameScene.Named ("S23_Button2").transform.position);
		Assert.NotNull (GameObject.Find ("S23_Dmy2"));
		for (int k = 1; k <= 5; k++) {
			Play ("drag S23_Button" + k + " S23_Dmy" + k, "wait 0.5");
		}
		Assert.Empty (Errors ());
		AssertWon (email);
	}
}
