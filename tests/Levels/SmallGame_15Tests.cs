/*
 * Checks level 15. Two quick taps on coin 1 emit 20 particles. Rounds of taps on all three coins,
 * each round followed by a 1.1 second wait, then lead to the win.
 */
using UnityEngine;
using Xunit;

public class SmallGame_15Tests : GameTest {

	[Fact]
	public void TappingEachCoinFiveTimesWinsWhileTapsDuringAShakeDoNotCount()
	{
		string email = OpenGame (15);
		Play ("tap S15_Button1", "tap S15_Button1");
		Assert.Equal (20, GameScene.Named ("S15_CoinParticle").GetComponent<ParticleSystem> ().emitted);
		Play ("tap S15_Button2", "tap S15_Button3", "wait 1.1");
		for (int i = 0; i < 4; i++) {
			Play ("tap S15_Button1", "tap S15_Button2", "tap S15_Button3", "wait 1.1");
		}
		AssertWon (email);
	}
}
