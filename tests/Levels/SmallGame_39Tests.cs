/*
 * Checks level 39 by tapping each of three answers until its image shows the goal colour, with at
 * most six taps each. Colours are compared exactly, so the goals must equal the game's values.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SmallGame_39Tests : GameTest {

	[Fact]
	public void CyclingEachButtonToItsColourWins()
	{
		string email = OpenGame (39);
		Color[] goal = { new Color (1f, 0.45f, 0f, 1f), new Color (0.8f, 0f, 1f, 1f), Color.green };
		for (int i = 1; i <= 3; i++) {
			Image image = GameScene.Named ("S39_Answer" + i).GetComponent<Image> ();
			for (int n = 0; n < 6 && image.color != goal [i - 1]; n++) {
				Play ("tap S39_Answer" + i);
			}
		}
		AssertWon (email);
		Assert.Empty (Errors ());
	}
}
