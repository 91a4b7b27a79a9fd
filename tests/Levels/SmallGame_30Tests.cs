/*
 * Checks level 30. Tile 1 dropped on slot 2 goes back, and the slot remains. Tiles 6 down to 1 are
 * then each dropped on their own slot to win.
 */
using UnityEngine;
using Xunit;

public class SmallGame_30Tests : GameTest {

	[Fact]
	public void DroppingEachTileOnItsSlotWins()
	{
		string email = OpenGame (30);
		Vector3 start = GameScene.Named ("S30_Button1").transform.position;
		Play ("drag S30_Button1 S30_Dmy2", "wait 1");
		Assert.Equal (start, GameScene.Named ("S30_Button1").transform.position);
		Assert.NotNull (GameObject.Find ("S30_Dmy2"));
		for (int k = 6; k >= 1; k--) {
			Play ("drag S30_Button" + k + " S30_Dmy" + k, "wait 0.5");
		}
		Assert.Empty (Errors ());
		AssertWon (email);
	}
}
