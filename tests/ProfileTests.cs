/*
 * Drives the signed-in profile panel with scripted taps and waits, then checks the coins, name and
 * picture, the panel's slide, sound muting, the rate and share URLs, the terms and privacy web
 * views and the note panel. Each test starts the game and feeds commands through Play. It then
 * reads state back through scene lookups, logged lines, the Showing list and the Errors list. The
 * two static helpers turn the picture and the panel position into values the assertions can
 * compare.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ProfileTests : GameTest {

	/// <summary>
	/// Returns the texture behind the UserPicture sprite, so tests can compare it by reference with
	/// the default picture or check its width.
	/// </summary>
	static Texture2D Picture()
	{
		return GameScene.Named ("UserPicture").GetComponent<SpriteRenderer> ().sprite.texture;
	}

	/// <summary>
	/// The local x position of UserProfile stands for the panel's slide state: 0 at rest, and 310
	/// after one CloseButton tap in the test below.
	/// </summary>
	static float Slider()
	{
		return GameScene.Named ("UserProfile").transform.localPosition.x;
	}

	[Fact]
	public void ShowsTheCoinsTheNameAndTheDefaultPicture()
	{
		StartSignedUp ();
		Assert.Equal ("100", Text ("UserCoin"));
		Assert.Equal ("Ann", Text ("UserName"));
		// Assert.Same checks identity, so this passes only if the sprite still uses the very
		// texture object held as DefaultProfilePic.
		Assert.Same (UserProfile.GetInstance.DefaultProfilePic, Picture ());
	}

	[Fact]
	public void ShowsTheDownloadedPicture()
	{
		Start ();
		// The sign-in script carries a picture URL, and the one-second wait gives the download
		// time to finish before the texture is read.
		Play ("signin facebook Bea bea.picture@example.com http://wallet-api.example/picture.png", "wait 1");
		Assert.NotSame (UserProfile.GetInstance.DefaultProfilePic, Picture ());
		// A width of 90 ties the new texture to the served image rather than to just any
		// replacement.
		Assert.Equal (90, Picture ().width);
		Assert.Empty (Errors ());
	}

	[Fact]
	public void CloseButtonSlidesThePanelAndATapOutsideShutsIt()
	{
		StartSignedUp ();
		Play ("tap CloseButton", "wait 1");
		// The first tap slides the panel out to x = 310, and the second brings it back to 0, so
		// the button toggles.
		Assert.Equal (310, Slider ());
		Play ("tap CloseButton", "wait 1");
		Assert.Equal (0, Slider ());

		// With the panel slid out, a tap on the play button elsewhere on the main screen shuts it
		// (x back to 0), and ProfileGM and MainScreen stay shown in that order.
		Play ("tap CloseButton", "wait 1", "tap Main_PlayBtn", "wait 1");
		Assert.Equal (0, Slider ());
		Assert.Equal (new[] { "ProfileGM", "MainScreen" }, Showing ());
	}

	[Fact]
	public void SoundButtonTurnsTheSoundOffAndOn()
	{
		StartSignedUp ();
		HelperClass helper = HelperClass.GetInstance;
		// The panel must be slid out before SoundBtn can be reached; muting swaps the sprite and
		// disables both the camera's listener and its audio source.
		Play ("tap CloseButton", "wait 1", "tap SoundBtn");
		Assert.Equal ("sound_off", GameScene.Named ("SoundBtn").GetComponent<Image> ().sprite.name);
		Assert.False (helper.mainCamera.GetComponent<AudioListener> ().enabled);
		Assert.False (helper.mainCamera.GetComponent<AudioSource> ().enabled);
		// A store round trip while muted must leave lastPlayed null, so tap sounds are not played
		// at all rather than merely unheard.
		Play ("tap CloseButton", "wait 1", "tap Main_StoreBtn", "wait 1", "tap StoreCloseBtn", "wait 1");
		Assert.Null (helper.GlobalPlayer.lastPlayed);

		Play ("tap CloseButton", "wait 1", "tap SoundBtn");
		Assert.Equal ("sound_on", GameScene.Named ("SoundBtn").GetComponent<Image> ().sprite.name);
		Assert.True (helper.mainCamera.GetComponent<AudioListener> ().enabled);
		Assert.True (helper.mainCamera.GetComponent<AudioSource> ().enabled);
		Play ("tap CloseButton", "wait 1", "tap Main_StoreBtn", "wait 1");
		// After unmuting, a store tap records ButtonTapClip as the last clip played.
		Assert.Same (helper.ButtonTapClip, helper.GlobalPlayer.lastPlayed);
	}

	[Fact]
	public void RateAndShareUseTheAppUrl()
	{
		StartSignedUp ();
		string url = HelperClass.GetInstance.ANDROID_APP_URL;
		// Rate should open the app URL directly, while Share builds an Android send intent with
		// the same URL as its text; both are checked through logged lines.
		Play ("tap CloseButton", "wait 1", "tap RateBtn", "tap ShareBtn");
		Assert.True (Logged ("Application.OpenURL: " + url));
		Assert.True (Logged ("Android: android.content.Intent.setAction(ACTION_SEND)"));
		Assert.True (Logged ("Android: android.content.Intent.putExtra(EXTRA_TEXT, " + url + ")"));
		Assert.True (Logged (".startActivity(android.content.Intent)"));
	}

	[Fact]
	public void TermsAndPrivacyOpenTheWebView()
	{
		StartSignedUp ();
		Play ("tap CloseButton", "wait 1", "tap UserTerms", "wait 1");
		WebViewObject view = TermsCondition.GetInstance.webViewObject;
		Assert.Contains ("TermsConditionScreen", Showing ());
		Assert.Equal (ProfileHelper.GetInstance.TERMS_CONDITION_URL, view.Url);
		Assert.True (view.Visible);

		Play ("tap TermsBackBtn", "wait 1");
		Assert.DoesNotContain ("TermsConditionScreen", Showing ());
		// Unity's overloaded == reports a destroyed object as null, so this confirms the back
		// button destroyed the web view instead of hiding it.
		Assert.True (view == null);

		Play ("tap UserPrivacy", "wait 1");
		Assert.Contains ("PrivacyPolicyScreen", Showing ());
		Assert.Equal (ProfileHelper.GetInstance.PRIVACY_POLICY_URL, PrivacyPolicy.GetInstance.webViewObject.Url);
		Assert.True (Logged ("WebView: loading " + ProfileHelper.GetInstance.PRIVACY_POLICY_URL));
	}

	[Fact]
	public void APrivacyPageOnTheDeviceOpensWithoutAPictureOrScript()
	{
		StartSignedUp ();
		Directory.CreateDirectory (Application.streamingAssetsPath);
		File.WriteAllText (Path.Combine (Application.streamingAssetsPath, "privacy.html"), "<html>Privacy</html>");
		ProfileHelper.GetInstance.PRIVACY_POLICY_URL = "privacy.html";
		Play ("tap CloseButton", "wait 1", "tap UserPrivacy", "wait 1");
		Assert.Equal ("file://" + Path.Combine (Application.persistentDataPath, "privacy.html"), PrivacyPolicy.GetInstance.webViewObject.Url);
		Assert.Empty (Errors ());
	}

	[Fact]
	public void NoteDownloadsIntoTheDetailPanel()
	{
		StartSignedUp ();
		Play ("tap CloseButton", "wait 1", "tap UserNote", "wait 1");
		Assert.Equal (new[] { "ProfileDetailGM", "MainScreen" }, Showing ());
		Assert.Equal ("Note", Text ("DetailTitle"));
		// The expected body is read from note.txt beside the test binaries, so the download must
		// show that file's text exactly.
		Assert.Equal (File.ReadAllText (Path.Combine (System.AppContext.BaseDirectory, "note.txt")), Text ("Details"));
	}
}
