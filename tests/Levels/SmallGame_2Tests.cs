/*
 * Holds the arrow turns for level 2, which PlayTests reuses through Turn and Solve. Its own test
 * checks that a single wrong arrow blocks the win.
 */
using Xunit;

public class SmallGame_2Tests : GameTest {

	/// <summary>
	/// Targets repeat every four arrows and are picked by (k - 1) % 4.
	/// </summary>
	static readonly int[] Target = { 225, 135, 315, 45 };

	/// <summary>
	/// Turns arrow k clockwise onto its target, as read from its rotation.
	/// </summary>
	internal static void Turn(int k)
	{
		// Taps = (z - target + 360) % 360 / 45. For example, an arrow at 0 with target 225 needs
		// 135 / 45 = 3 taps. For this to land on the target, each tap must take 45 degrees off z.
		int taps = ((int)GameScene.Named ("S2_Button" + k).transform.eulerAngles.z - Target [(k - 1) % 4] + 360) % 360 / 45;
		for (int i = 0; i < taps; i++) {
			Play ("tap S2_Button" + k);
		}
	}

	internal static void Solve()
	{
		for (int k = 1; k <= 16; k++) {
			Turn (k);
		}
	}

	[Fact]
	public void TurningEveryArrowOntoItsTargetWins()
	{
		string email = OpenGame (2);
		for (int k = 2; k <= 16; k++) {
			Turn (k);
		}
		// This extra tap puts arrow 2 off its target, so no win may follow. Arrow 2 drops from 135
		// to 90, and turning it again wins.
		Play ("tap S2_Button2");
		Turn (1);
		Play ("wait 2");
		Assert.DoesNotContain ("LevelComplete", Showing ());
		Assert.Equal (90f, GameScene.Named ("S2_Button2").transform.eulerAngles.z);

		Turn (2);
		AssertWon (email);
		Assert.Empty (Errors ());
	}
}
