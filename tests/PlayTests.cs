/*
 * Plays level 1 from start to end, covering its intro, solving it with SmallGame_2Tests.Solve, the
 * stars and coins it pays, replays, a refused save and the pause screen. Stars are read from the
 * completion screen's StarFront scales, and the best result is checked in GlobalStar0.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : GameTest {

	static int Stars()
	{
		return Enumerable.Range (1, 3).Count (i => GameScene.Named ("Complete_StarFront" + i).transform.localScale.x == 1f);
	}

	static float Turned(string name)
	{
		return GameScene.Named (name).transform.eulerAngles.z;
	}

	[Fact]
	public void LevelOneShowsItsIntroAndItsStarsOpenLevelTwo()
	{
		string email = StartSignedUp ();
		// Level 2 is locked at first. Level 1 opens SmallGame_2, with its character at x -360 and
		// the loading door at x -884.
		Play ("tap Main_PlayBtn", "wait 1", "tap Level_2");
		Assert.True (Logged ("minimum 1 star"));
		Play ("tap Level_1", "wait 2");
		Assert.Contains ("PlayArea", Showing ());
		Assert.DoesNotContain ("LevelScreen", Showing ());
		Assert.NotNull (GameObject.Find ("SmallGame_2(Clone)"));
		Assert.Equal (-360f, GameObject.Find ("Character1").transform.localPosition.x);
		Assert.StartsWith ("Hello, I am special agent Rihaanna", Text ("Main_Character_TextBG"));
		Assert.Equal (-884f, GameObject.Find ("LoadingLeftDoor").transform.localPosition.x);

		// After five seconds of intro the puzzle is solved at once, which gives three stars, 10
		// coins and a score between 78 and 82.
		Play ("wait 5");
		SmallGame_2Tests.Solve ();
		AssertWon (email);
		Play ("wait 1");
		Assert.Equal (3, Stars ());
		Assert.Equal ("10", Text ("Complete_Coins0"));
		Assert.InRange (int.Parse (Text ("Complete_Score0")), 78, 82);

		Play ("tap Complete_Levels", "wait 1");
		Assert.Contains ("LevelScreen", Showing ());
		Assert.DoesNotContain ("PlayArea", Showing ());
		// Back in the picker, level 1 shows its third star, and level 2 opens SmallGame_3 without
		// the intro character.
		Assert.Equal (1f, GameScene.Named ("StarFront1_3").transform.localScale.x);
		Play ("tap Level_2", "wait 1");
		Assert.NotNull (GameObject.Find ("SmallGame_3(Clone)"));
		Assert.Null (GameObject.Find ("Character1"));
		Assert.Empty (Errors ());
	}

	[Fact]
	public void StarsFollowTheTimeLeftAndReplayKeepsTheBest()
	{
		string email = OpenLevel (1);
		// Each run is {seconds waited before solving, stars shown, best saved}. Waiting 85 gives 0
		// stars, 55 gives 1 and 0 gives 3. Waiting 33 gives 2 while the saved best stays 3.
		int[,] runs = { { 85, 0, 0 }, { 55, 1, 1 }, { 0, 3, 3 }, { 33, 2, 3 } };
		for (int r = 0; r < 4; r++) {
			if (r > 0) {
				Play ("tap Complete_Replay", "wait 1");
				Assert.DoesNotContain ("LevelComplete", Showing ());
				Assert.Equal (0f, Turned ("S2_Button1"));
			}
			Play ("wait " + runs [r, 0]);
			SmallGame_2Tests.Solve ();
			Play ("wait 3");
			Assert.Contains ("LevelComplete", Showing ());
			Assert.Equal (runs [r, 1], Stars ());
			Assert.Equal (runs [r, 2], PlayerPrefs.GetInt ("GlobalStar0"));
		}
		// Each of the four wins pays ObjCoin on top of StartCoins, the zero-star run included.
		Assert.Equal (Wallet.Settings.StartCoins + 4 * Wallet.Settings.ObjCoin, Wallet.FindByEmail (email).Coins);
		Assert.Empty (Errors ());
	}

	[Fact]
	public void ALevelCompleteTheServerRefusesToastsAnError()
	{
		string email = OpenLevel (1);
		// With this user_id the save fails: the error is logged, only the play area shows and no
		// coins are paid.
		PlayerPrefs.SetInt ("user_id", 9999);
		SmallGame_2Tests.Solve ();
		Play ("wait 3");
		Assert.True (Logged ("Could not save the level"));
		Assert.Equal (new[] { "PlayArea" }, Showing ());
		Assert.Equal (Wallet.Settings.StartCoins, Wallet.FindByEmail (email).Coins);
	}

	[Fact]
	public void BackPausesAndThePauseScreenRestartsResumesOrLeaves()
	{
		OpenLevel (1);
		// Back during play pauses, and Restart turns the tapped arrow 1 back to 0.
		Play ("tap S2_Button1", "back");
		Assert.Contains ("PauseScreen", Showing ());
		Play ("tap Pause_Restart", "wait 1");
		Assert.Equal (new[] { "PlayArea" }, Showing ());
		Assert.Equal (0f, Turned ("S2_Button1"));

		// Thirty seconds spent paused before Resume still leave a score within 80 to 87.
		Play ("back", "wait 30", "tap Pause_Resume", "wait 1");
		Assert.Equal (new[] { "PlayArea" }, Showing ());
		SmallGame_2Tests.Solve ();
		Play ("wait 3");
		Assert.InRange (int.Parse (Text ("Complete_Score0")), 80, 87);

		// Pausing a replay and choosing Levels leaves the picker without the play area or pause
		// screen.
		Play ("tap Complete_Replay", "wait 1", "back", "tap Pause_Levels", "wait 1");
		Assert.Contains ("LevelScreen", Showing ());
		Assert.DoesNotContain ("PlayArea", Showing ());
		Assert.DoesNotContain ("PauseScreen", Showing ());
		Assert.Empty (Errors ());
	}
}
