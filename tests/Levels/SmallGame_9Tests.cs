/*
 * Checks level 9 the same way as level 2. Tiles 2 to 36 are turned to the target for their place
 * mod 4. One extra tap knocks tile 4 off before tile 1 is set, and no win follows until tile 4 is
 * turned back.
 */
using Xunit;

public class SmallGame_9Tests : GameTest {

	static readonly int[] Target = { 180, 90, 270, 0 };

	static void Turn(int k)
	{
		int taps = ((int)GameScene.Named ("S9_Button" + k).transform.eulerAngles.z - Target [(k - 1) % 4] + 360) % 360 / 45;
		for (int i = 0; i < taps; i++) {
			Play ("tap S9_Button" + k);
		}
	}

	[Fact]
	public void TurningEveryTileOntoItsTargetWins()
	{
		string email = OpenGame (9);
		for (int k = 2; k <= 36; k++) {
			Turn (k);
		}
		Play ("tap S9_Button4");
		Turn (1);
		Play ("wait 2");
		Assert.DoesNotContain ("LevelComplete", Showing ());
		// Tile 4's target is 0, so one tap leaves it at 315.
		Assert.Equal (315f, GameScene.Named ("S9_Button4").transform.eulerAngles.z);

		Turn (4);
		AssertWon (email);
		Assert.Empty (Errors ());
	}
}
