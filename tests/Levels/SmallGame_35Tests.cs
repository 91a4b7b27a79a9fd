/*
 * Checks level 35. Lifting box 1 removes it and leaves the title unchanged. Boxes are then lifted
 * until the diamond sits where the last lifted box was, and tapping the diamond wins.
 */
using UnityEngine;
using Xunit;

public class SmallGame_35Tests : GameTest {

	static Vector3 At(string name)
	{
		return GameScene.Named (name).transform.position;
	}

	[Fact]
	public void LiftingBoxesUntilTheDiamondShowsAndTappingItWins()
	{
		string email = OpenGame (35);
		Vector3 spot = At ("S35_Box1");
		Play ("tap S35_Box1", "wait 1.1");
		Assert.Null (GameObject.Find ("S35_Box1"));
		Assert.Equal ("Find the Diamond.", Text ("S35_Title"));
		// k = (k - 1) % 8 + 2 cycles through 2 to 9; from 9 it gives 8 % 8 + 2 = 2.
		for (int k = 2; At ("S35_Diamond") != spot; k = (k - 1) % 8 + 2) {
			// After a miss the title must read the retry message, and a one second wait comes
			// before the next lift.
			if (Text ("S35_Title") != "Find the Diamond.") {
				Assert.Equal ("Please try Again.", Text ("S35_Title"));
				Play ("wait 1");
			}
			spot = At ("S35_Box" + k);
			Play ("tap S35_Box" + k, "wait 1.1");
		}
		Play ("tap S35_Diamond", "wait 2");
		AssertWon (email);
		Assert.Empty (Errors ());
	}
}
