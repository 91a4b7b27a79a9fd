/*
 * Checks the main menu. Play opens the level picker and logs the banner as hidden. The back key
 * opens an exit prompt that blocks taps on the menu behind it.
 */
using Xunit;

public class MainMenuTests : GameTest {

	[Fact]
	public void PlayOpensTheLevelPickerAndHidesTheBanner()
	{
		StartSignedUp ();
		Assert.True (Logged ("Ad: AdMob banner at Bottom"));
		Assert.False (Logged ("Ad: AdMob banner hidden"));

		Play ("tap Main_PlayBtn", "wait 1");

		Assert.Equal (new[] { "LevelScreen" }, Showing ());
		Assert.True (Logged ("Ad: AdMob banner hidden"));
		Assert.Empty (Errors ());
	}

	[Fact]
	public void BackKeyOpensTheExitPromptAndNothingReactsUnderIt()
	{
		StartSignedUp ();
		// A back right after start opens nothing, while one second later it shows the exit prompt.
		Play ("back");
		Assert.DoesNotContain ("ExitScreen", Showing ());

		Play ("wait 1", "back");
		Assert.Equal (new[] { "ProfileGM", "MainScreen", "ExitScreen" }, Showing ());
		Assert.True (Logged ("Ad: AdMob banner hidden"));

		// Taps on Play, Store and a close button under the prompt must change nothing, and
		// UserProfile stays at x 0.
		Play ("tap Main_PlayBtn", "wait 1", "tap Main_StoreBtn", "wait 1", "tap CloseButton", "wait 1");
		Assert.Equal (new[] { "ProfileGM", "MainScreen", "ExitScreen" }, Showing ());
		Assert.Equal (0, GameScene.Named ("UserProfile").transform.localPosition.x);
	}
}
