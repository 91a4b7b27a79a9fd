/*
 * Drives the level picker from the main menu and checks four things: paging, saved stars, the lock
 * on levels without a star in the one before, and the ways back to the menu. Each test starts
 * signed up, then runs tap and wait steps and reads scene objects by name. The stars shown come
 * straight from GlobalStar PlayerPrefs keys that are set before the picker opens.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelPickerTests : GameTest {

	static bool Interactable(string name)
	{
		return GameScene.Named (name).GetComponent<Button> ().interactable;
	}

	/// <summary>
	/// Checks that the ten level buttons read consecutive labels from first. For example, first 11
	/// expects Level_1 to show Level 11 and Level_10 to show Level 20. It also checks that the back
	/// and forward buttons are enabled exactly as given.
	/// </summary>
	static void AssertPage(int first, bool prev, bool next)
	{
		for (int i = 1; i <= 10; i++) {
			Assert.Equal ("Level " + (first + i - 1), Text ("Level_" + i));
		}
		Assert.Equal (prev, Interactable ("Level_Prev_Btn"));
		Assert.Equal (next, Interactable ("Level_Next_Btn"));
	}

	/// <summary>
	/// A star counts as lit only when its StarFront object's x scale is exactly 1, so a star at any
	/// other scale counts as unlit.
	/// </summary>
	static int Stars(int button)
	{
		return Enumerable.Range (1, 3).Count (j => GameScene.Named ("StarFront" + button + "_" + j).transform.localScale.x == 1);
	}

	[Fact]
	public void PagesOfTenRenumberAndShowTheSavedStars()
	{
		StartSignedUp ();
		// GlobalStar keys count levels from zero. GlobalStar12 is level 13, which is the third
		// button on the second page.
		PlayerPrefs.SetInt ("GlobalStar0", 2);
		PlayerPrefs.SetInt ("GlobalStar12", 3);
		Play ("tap Main_PlayBtn", "wait 1");
		AssertPage (1, false, true);
		Assert.Equal (new[] { 2, 0, 0 }, new[] { Stars (1), Stars (2), Stars (3) });

		Play ("tap Level_Next_Btn", "wait 1");
		AssertPage (11, true, true);
		Assert.Equal (new[] { 0, 0, 3 }, new[] { Stars (1), Stars (2), Stars (3) });

		// Three more pages reach levels 31 to 40, where forward is disabled. Four backs then
		// return to page one with the saved stars still shown.
		Play ("tap Level_Next_Btn", "wait 1", "tap Level_Next_Btn", "wait 1", "tap Level_Next_Btn", "wait 1");
		AssertPage (31, true, false);
		Play ("tap Level_Prev_Btn", "wait 1", "tap Level_Prev_Btn", "wait 1", "tap Level_Prev_Btn", "wait 1", "tap Level_Prev_Btn", "wait 1");
		AssertPage (1, false, true);
		Assert.Equal (2, Stars (1));
	}

	[Fact]
	public void TheFirstLevelIsAlwaysOpen()
	{
		StartSignedUp ();
		Play ("tap Main_PlayBtn", "wait 1", "tap Level_1", "wait 1");
		Assert.Equal (new[] { "PlayArea" }, Showing ());
		// whichLevel holds the zero-based index, so Level_1 stores 0.
		Assert.Equal (0, PlayerPrefs.GetInt ("whichLevel"));
	}

	[Fact]
	public void ALevelOpensOnlyWithAStarInTheOneBefore()
	{
		StartSignedUp ();
		Play ("tap Main_PlayBtn", "wait 1", "tap Level_2", "wait 1");
		// With no star in level 1 the tap only logs the toast and the picker stays. Once
		// GlobalStar0 is 1, the same tap opens level 2, which carries SmallGame_3.
		Assert.True (Logged ("Android: android.widget.Toast.makeText(com.unity3d.player.UnityPlayer.currentActivity.getApplicationContext, You have minimum 1 star in previous level to Play this level., 0)"));
		Assert.Equal (new[] { "LevelScreen" }, Showing ());

		PlayerPrefs.SetInt ("GlobalStar0", 1);
		Play ("tap Level_2", "wait 1");
		Assert.Equal (new[] { "PlayArea" }, Showing ());
		Assert.NotNull (PlayArea.GetInstance.CurrentLevel.GetComponent<SmallGame_3> ());
		Assert.Empty (Errors ());
	}

	[Fact]
	public void CloseAndTheBackKeyReturnToTheMainMenu()
	{
		StartSignedUp ();
		Play ("tap Main_PlayBtn", "wait 1", "tap Level_Close_Btn", "wait 1");
		Assert.Equal (new[] { "ProfileGM", "MainScreen" }, Showing ());

		Play ("tap Main_PlayBtn", "wait 1", "back", "wait 1");
		Assert.Equal (new[] { "ProfileGM", "MainScreen" }, Showing ());

		Play ("tap Main_PlayBtn", "wait 1", "tap Level_2", "wait 1");
		// The lock message must be counted once, so only this last tap has produced it.
		Assert.Equal (1, Count ("You have minimum 1 star"));
	}
}
