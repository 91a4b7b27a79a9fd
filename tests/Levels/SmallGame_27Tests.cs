using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SmallGame_27Tests : GameTest {

	[Fact]
	public void TappingTheOddMonkeyWins()
	{
		string email = OpenGame (27);
		Sprite normal = GameScene.Named ("S27_Monkey2").GetComponent<Image> ().sprite;
		string odd = Enumerable.Range (1, 42).Select (i => "S27_Monkey" + i).Single (name => GameScene.Named (name).GetComponent<Image> ().sprite != normal);
		Play ("tap S27_Monkey2", "wait 1.1");
		Assert.NotNull (GameObject.Find (odd));
		Assert.DoesNotContain ("LevelComplete", Showing ());
		Play ("tap " + odd);
		Assert.Empty (Errors ());
		AssertWon (email);
	}
}
