/*
 * Builds the game's whole object tree in code and gives name-based access to it. Every object
 * comes from Obj, which records it in `built`. Build first creates each root inactive and wires
 * the scripts' fields, then activates the roots, so each script wakes with its references already
 * set. Tappable objects and UI buttons get distinct positions from Spot's shared counter, so a
 * press at one position reaches just that object. Named finds an object by name, falling back to
 * `built` for inactive ones. Showing reads the screens back through the scripts' GetInstance
 * properties, so it needs Build to have run and the roots to be active.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scene that the game's scripts look up by name (the host's part; no Unity scene file
/// is written). Every tappable object gets its own spot, so that a tap at it hits it alone.
/// </summary>
public static class GameScene {

	/// <summary>
	/// The profile URLs are formed by appending paths to this value, so it has to end with a slash.
	/// </summary>
	public const string ServerHost = "http://wallet-api.example/";

	/// <summary>
	/// Holds every object made through Obj, including the level parts that Levels creates. Named
	/// searches it when GameObject.Find finds nothing active.
	/// </summary>
	static List<GameObject> built = new List<GameObject> ();
	/// <summary>
	/// The next free slot handed out by Spot. Build resets it, so every build lays out the same
	/// positions.
	/// </summary>
	static int spot;

	/// <summary>
	/// Builds the whole scene and enables its roots in order, which starts the game.
	/// </summary>
	public static void Build()
	{
		// Clearing these stops Named from returning objects left over from an earlier build.
		built.Clear ();
		spot = 0;

		// Roots start inactive, so components added to them don't wake until the activation at the
		// end of Build, by which time their fields have been assigned.
		GameObject camera = Root ("Main Camera");
		camera.AddComponent<Camera> ();
		camera.AddComponent<AudioListener> ();
		camera.AddComponent<AudioSource> ();

		GameObject globalPlayer = Root ("GlobalPlayer");
		AudioSource player = globalPlayer.AddComponent<AudioSource> ();

		GameObject helperRoot = Root ("HelperClass");
		HelperClass helper = helperRoot.AddComponent<HelperClass> ();
		helper.mainCamera = camera;
		helper.GlobalPlayer = player;
		helper.ANDROID_APP_URL = "https://play.example/store/apps/details?id=com.example.puzzle";
		helper.CommonButtonTapClip = Clip ("CommonButtonTap");
		helper.ButtonTapClip = Clip ("ButtonTap");
		helper.CorrectTapClip = Clip ("CorrectTap");
		helper.SwipeClip = Clip ("Swipe");
		helper.CorrectButtonClip = Clip ("CorrectButton");
		helper.ButtonRotateClip = Clip ("ButtonRotate");
		helper.LevelCompleteClip = Clip ("LevelComplete");
		helper.CoinClip = Clip ("Coin");

		// Objects made with Hidden stay inactive even after their root is activated, until the
		// game shows them.
		helper.LoadingScreenMain = Hidden ("LoadingScreenMain", helperRoot);
		helper.LoadingScreenMain.AddComponent<CarLoadingScreen> ();
		Obj ("Loading_Car", helper.LoadingScreenMain);

		GameObject profileRoot = Root ("ProfileHelper");
		ProfileHelper profile = profileRoot.AddComponent<ProfileHelper> ();
		profile.API_Game_ID = 1;
		profile.API_Game_NAME = "Puzzle";
		profile.PRIVACY_POLICY_URL = ServerHost + "privacy";
		profile.TERMS_CONDITION_URL = ServerHost + "terms";
		profile.NOTE_URL = ServerHost + "note";

		profile.PluginGM = Hidden ("PluginGM", profileRoot);
		profile.PluginGM.AddComponent<APIHelper> ();

		profile.ProfileGM = Obj ("ProfileGM", profileRoot);
		profile.ProfileGM.AddComponent<UserProfile> ().DefaultProfilePic = new Texture2D (90, 90);
		profile.ProfileGM.AddComponent<Note> ();
		GameObject slider = Obj ("UserProfile", profile.ProfileGM);
		Label ("UserCoin", slider);
		Label ("UserName", slider);
		Obj ("UserPicture", slider).AddComponent<SpriteRenderer> ();
		Tappable ("SoundBtn", slider).AddComponent<Image> ();
		// Each of these gets its own Spot position, in the order listed.
		foreach (string name in new string[] { "UserPrivacy", "UserTerms", "UserMoreApp", "UserNote", "ShareBtn", "RateBtn", "CloseButton" }) {
			Tappable (name, slider);
		}

		profile.ProfileDetailGM = Hidden ("ProfileDetailGM", profileRoot);
		Label ("DetailTitle", profile.ProfileDetailGM);
		Label ("Details", profile.ProfileDetailGM);

		GameObject first = Obj ("FirstScene", profileRoot);
		profile.FirstScene = first;

		helper.mainScreen = Obj ("MainScreen", first);
		helper.mainScreen.AddComponent<MainScreen> ();
		Tappable ("Main_PlayBtn", helper.mainScreen);
		Tappable ("Main_SpinnerButton", helper.mainScreen);
		Tappable ("Main_StoreBtn", helper.mainScreen);

		helper.exitScreen = Hidden ("ExitScreen", first);

		helper.levelScreen = Hidden ("LevelScreen", first);
		helper.levelScreen.AddComponent<LevelScreen> ();
		// Ten level buttons, each with a text label, plus three stars per level. The stars are
		// plain objects at scale zero, so they take no Spot position.
		for (int i = 1; i <= 10; i++) {
			Label ("Level_" + i + "_Text", UIButton ("Level_" + i, helper.levelScreen));
			for (int j = 1; j <= 3; j++) {
				Obj ("StarFront" + i + "_" + j, helper.levelScreen).transform.localScale = Vector3.zero;
			}
		}
		foreach (string name in new string[] { "Level_Prev_Btn", "Level_Next_Btn", "Level_Close_Btn", "Level_Bonus_Btn" }) {
			UIButton (name, helper.levelScreen);
		}

		helper.playArea = Hidden ("PlayArea", first);
		PlayArea playArea = helper.playArea.AddComponent<PlayArea> ();
		GameObject characters = Obj ("Characters", helper.playArea);
		CharacterScript characterScript = characters.AddComponent<CharacterScript> ();
		// Character1 to Character5 fill Character indices 0 to 4.
		for (int i = 0; i < 5; i++) {
			characterScript.Character [i] = Obj ("Character" + (i + 1), characters);
		}
		Label ("Main_Character_Text", Obj ("Main_Character_TextBG", characters));
		GameObject doors = Obj ("LoadingScreen2", helper.playArea);
		doors.AddComponent<LoadingScreen2> ();
		foreach (string name in new string[] { "LoadingLeftDoor", "LoadingRightDoor", "LoadingButton", "LoadingPanel1", "LoadingPanel2", "LoadingPanel3" }) {
			Obj (name, doors);
		}
		// The prefabs arrive in the order of Levels.Games, so level k is the k-th game in that
		// list.
		playArea.Levels = Levels.Build ();

		helper.pauseScreen = Hidden ("PauseScreen", first);
		helper.pauseScreen.AddComponent<PauseScreen> ();
		Tappable ("Pause_Resume", helper.pauseScreen);
		Tappable ("Pause_Restart", helper.pauseScreen);
		Tappable ("Pause_Levels", helper.pauseScreen);

		helper.levelComplete = Hidden ("LevelComplete", first);
		helper.levelComplete.AddComponent<LevelComplete> ();
		for (int i = 1; i <= 3; i++) {
			Obj ("Complete_StarFront" + i, helper.levelComplete);
		}
		Label ("Complete_Coins0", helper.levelComplete);
		Label ("Complete_Score0", helper.levelComplete);
		Tappable ("Complete_Replay", helper.levelComplete);
		Tappable ("Complete_Levels", helper.levelComplete);

		helper.bonusScreen = Hidden ("BonusScreen", first);
		BonusScreen bonus = helper.bonusScreen.AddComponent<BonusScreen> ();
		Label ("BonusSpinText", Obj ("BonusSpin", helper.bonusScreen));
		Label ("BonusRupeeText", Obj ("BonusRupee", helper.bonusScreen));
		bonus.TurnButton = Tappable ("SpinnerButton", helper.bonusScreen);
		bonus.TurnButton.AddComponent<Image> ();
		Tappable ("SpinnerCloseButton", helper.bonusScreen).AddComponent<Image> ();
		bonus.Circle = Obj ("Circle", helper.bonusScreen);
		bonus.CoinsDeltaText = Label ("CoinsDeltaText", helper.bonusScreen);
		bonus.CurrentCoinsText = Label ("CurrentCoinsText", helper.bonusScreen);

		helper.storeScreen = Hidden ("StoreScreen", first);
		StoreScript store = helper.storeScreen.AddComponent<StoreScript> ();
		Label ("StoreCoinText", Obj ("StoreCoinPanel", helper.storeScreen));
		Tappable ("StoreCloseBtn", helper.storeScreen);
		for (int i = 1; i <= 6; i++) {
			// Only the inner StoreBtn_i_Tap object is tappable; its StoreBtn_i parent is a plain
			// object.
			Tappable ("StoreBtn_" + i + "_Tap", Obj ("StoreBtn_" + i, helper.storeScreen));
		}
		store.StoreConfirmObject = Hidden ("StoreConfirm", helper.storeScreen);
		StoreConfirmScript confirm = store.StoreConfirmObject.AddComponent<StoreConfirmScript> ();
		confirm.SpinImage = Picture ("Spin");
		confirm.HintImage = Picture ("Hint");
		Obj ("StoreConfirmBtnTitle", store.StoreConfirmObject).AddComponent<Image> ();
		Label ("StoreConfirmValueText", store.StoreConfirmObject);
		Label ("StoreConfirmPriceText", store.StoreConfirmObject);
		Tappable ("StoreYesBtn", store.StoreConfirmObject);
		Tappable ("StoreNoBtn", store.StoreConfirmObject);
		store.StoreResponseObject = Hidden ("StoreResponse", helper.storeScreen);
		store.StoreResponseObject.AddComponent<StoreResponseScript> ();
		Label ("StoreResponseMessage", store.StoreResponseObject);
		Tappable ("StoreOKBtn", store.StoreResponseObject);

		helper.PrivacyPolicyScreen = Hidden ("PrivacyPolicyScreen", first);
		helper.PrivacyPolicyScreen.AddComponent<PrivacyPolicy> ();

		helper.TermsConditionScreen = Hidden ("TermsConditionScreen", first);
		helper.TermsConditionScreen.AddComponent<TermsCondition> ();
		helper.TermsConditionScreen.AddComponent<TermsCloseScript> ();
		Tappable ("TermsBackBtn", helper.TermsConditionScreen);

		// Activating the roots in this order wakes the scripts under HelperClass before those
		// under ProfileHelper. Hidden screens beneath them stay inactive.
		camera.SetActive (true);
		globalPlayer.SetActive (true);
		helperRoot.SetActive (true);
		profileRoot.SetActive (true);
	}

	/// <summary>
	/// The screens that show, in the order they were built.
	/// </summary>
	public static List<string> Showing()
	{
		List<string> names = new List<string> ();
		HelperClass helper = HelperClass.GetInstance;
		ProfileHelper profile = ProfileHelper.GetInstance;
		// A screen is listed only when it and all its parents are active. The array fixes the
		// order of the result.
		foreach (GameObject screen in new GameObject[] { helper.LoadingScreenMain, profile.PluginGM, profile.ProfileGM, profile.ProfileDetailGM, helper.mainScreen, helper.exitScreen, helper.levelScreen, helper.playArea, helper.pauseScreen, helper.levelComplete, helper.bonusScreen, helper.storeScreen, StoreScript.GetInstance.StoreConfirmObject, StoreScript.GetInstance.StoreResponseObject, helper.PrivacyPolicyScreen, helper.TermsConditionScreen }) {
			if (screen.activeInHierarchy) {
				names.Add (screen.name);
			}
		}
		return names;
	}

	/// <summary>
	/// An object by name: the active one if there is one, else one the scene built.
	/// </summary>
	public static GameObject Named(string name)
	{
		// GameObject.Find returns active objects only. Inactive screens and prefabs are reached
		// through the fallback below.
		GameObject found = GameObject.Find (name);
		if (found != null) {
			return found;
		}
		// The null check skips objects that have been destroyed. When a name is repeated, as with
		// the fifteen S20_Arrow children, the earliest one built is returned.
		return built.Find (o => o != null && o.name == name);
	}

	static GameObject Root(string name)
	{
		GameObject root = Obj (name, null);
		root.SetActive (false);
		return root;
	}

	static GameObject Hidden(string name, GameObject parent)
	{
		GameObject screen = Obj (name, parent);
		screen.SetActive (false);
		return screen;
	}

	public static GameObject Obj(string name, GameObject parent)
	{
		GameObject made = new GameObject (name);
		if (parent != null) {
			// Passing false keeps the new object's local transform at the identity relative to its
			// parent.
			made.transform.SetParent (parent.transform, false);
		}
		built.Add (made);
		return made;
	}

	/// <summary>
	/// An object with a collider at its own spot, in rows well above the levels' objects.
	/// </summary>
	static GameObject Tappable(string name, GameObject parent)
	{
		GameObject made = Spot (name, parent);
		made.AddComponent<BoxCollider2D> ();
		return made;
	}

	static GameObject UIButton(string name, GameObject parent)
	{
		GameObject made = Spot (name, parent);
		made.AddComponent<Image> ();
		made.AddComponent<Button> ();
		return made;
	}

	static GameObject Spot(string name, GameObject parent)
	{
		GameObject made = Obj (name, parent);
		// Fifty slots per row, 20 units apart, with rows starting at y = 2000. For example, slot 0
		// goes to (0, 2000), slot 49 to (980, 2000) and slot 73 to (460, 2020). The world position
		// is set after parenting, so it doesn't depend on where the parent is.
		made.transform.position = new Vector3 (20 * (spot % 50), 2000 + 20 * (spot / 50), 0);
		spot++;
		return made;
	}

	static Text Label(string name, GameObject parent)
	{
		return Obj (name, parent).AddComponent<Text> ();
	}

	static AudioClip Clip(string name)
	{
		// A one-sample, one-channel, 44100 Hz clip that is not streamed.
		return AudioClip.Create (name, 1, 1, 44100, false);
	}

	/// <summary>
	/// A blank placeholder sprite, named so that `show` tells pictures apart.
	/// </summary>
	public static Sprite Picture(string name)
	{
		// A 1x1 texture covered by a single sprite with a centred pivot and one pixel per unit.
		return Sprite.Create (new Texture2D (1, 1) { name = name }, new Rect (0, 0, 1, 1), new Vector2 (0.5f, 0.5f), 1f);
	}
}
