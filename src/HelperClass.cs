using UnityEngine;

/// <summary>
/// The scene's hub: holds the screens, moves between them, plays the sounds and starts the
/// server calls that the screens ask for.
/// </summary>
public class HelperClass : MonoBehaviour {

	public GameObject mainCamera;
	public GameObject LoadingScreenMain;
	public GameObject mainScreen;
	public GameObject levelScreen;
	public GameObject playArea;
	public GameObject pauseScreen;
	public GameObject levelComplete;
	public GameObject exitScreen;
	public GameObject TermsConditionScreen;
	public GameObject PrivacyPolicyScreen;
	public GameObject bonusScreen;
	public GameObject storeScreen;

	public AudioSource GlobalPlayer;
	public AudioClip CommonButtonTapClip, ButtonTapClip, CorrectTapClip, SwipeClip, CorrectButtonClip, ButtonRotateClip, LevelCompleteClip, CoinClip;

	public string ANDROID_APP_URL = "Add your valid url";
	[HideInInspector]
	public bool isPopup = false;
	[HideInInspector]
	public bool isMusicRunning = true;

	private static HelperClass _instance = null;

	public static HelperClass GetInstance
	{
		get {
			return _instance;
		}
		set {
			_instance = value;
		}
	}

	void OnEnable()
	{
		GetInstance = this;
	}

	public void MainSceneSwap()
	{
		ShowMainMenu (false);
		levelScreen.SetActive (true);
	}

	public void LevelSceneSwapBack()
	{
		levelScreen.SetActive (false);
		ShowMainMenu (true);
	}

	/// <summary>
	/// The main menu and the profile panel show and hide together.
	/// </summary>
	void ShowMainMenu(bool show)
	{
		mainScreen.SetActive (show);
		ProfileHelper.GetInstance.ProfileGM.SetActive (show);
	}

	public void LevelSceneSwapPlay()
	{
		levelScreen.SetActive (false);
		playArea.SetActive (true);
	}

	public void StoreScreenFun()
	{
		ShowMainMenu (false);
		storeScreen.SetActive (true);
	}

	public void StoreScreenCloseFun()
	{
		storeScreen.SetActive (false);
		ShowMainMenu (true);
	}

	public void BonusScreenCallFunMain()
	{
		ShowMainMenu (false);
		bonusScreen.SetActive (true);
	}

	public void BonusScreenCallFun()
	{
		levelScreen.SetActive (false);
		bonusScreen.SetActive (true);
	}

	/// <summary>
	/// Sends the wheel's spins and coins; SendGameSpinnerAPI returns to the main menu or the level
	/// picker when the server takes them.
	/// </summary>
	public void BonusScreenBackCallFunMain()
	{
		bonusScreen.SetActive (false);
		StartCoroutine (SendData.SendGameSpinnerAPI (BonusScreen.UserDefaultSpin, BonusScreen.UserUsedSpin, BonusScreen.UserRewardSpin, BonusScreen.UserRewardCoins, BonusScreen.UserRemainSpin));
	}

	public void BonusScreenBackCallFunMainNormalCall()
	{
		bonusScreen.SetActive (false);
		isPopup = false;
		ShowMainMenu (true);
	}

	public void BonusScreenBackCallFunNormalCall()
	{
		bonusScreen.SetActive (false);
		levelScreen.SetActive (true);
	}

	public void LevelCompleteFunCall()
	{
		PlayArea.GetInstance.CancelInvoke ("TimerFun");
		StartCoroutine (SendData.SendGameLevelCompleteAPI (PlayArea.TempPlayCoinVar, PlayerPrefs.GetInt ("whichLevel"), PlayerPrefs.GetInt ("user_hint")));
	}

	public void CompleteRestartClickCall()
	{
		levelComplete.SetActive (false);
		ReplayLevel ();
	}

	public void PauseRestartClick()
	{
		pauseScreen.SetActive (false);
		ReplayLevel ();
	}

	/// <summary>
	/// The old copy of the level is hidden at once, since Destroy only takes it away at the end of
	/// the frame and the new copy looks its objects up by name.
	/// </summary>
	void ReplayLevel()
	{
		if (PlayArea.GetInstance.CurrentLevel != null) {
			PlayArea.GetInstance.CurrentLevel.SetActive (false);
			Destroy (PlayArea.GetInstance.CurrentLevel);
		}
		playArea.SetActive (false);
		playArea.SetActive (true);
	}

	public void StorePurchaseFun(int Value, int Price, int PurchaseType)
	{
		LoadingScreenMain.SetActive (true);
		StartCoroutine (SendData.StorePurchaseAPI (Value, Price, PurchaseType));
	}

	/// <summary>
	/// The store's own OnEnable runs again, so that it shows and checks the balance SendData saved.
	/// </summary>
	public void StorePurchaseError()
	{
		LoadingScreenMain.SetActive (false);
		StoreScript.GetInstance.StoreConfirmObject.SetActive (false);
		storeScreen.SetActive (false);
		storeScreen.SetActive (true);
		StoreScript.GetInstance.StoreResponseObject.SetActive (true);
	}

	public void ShowErrorMessageStore()
	{
		SendData.ShowError ();
	}

	public void ShowPrivacyPolicyFun()
	{
		PrivacyPolicyScreen.GetComponent<PrivacyPolicy> ().PrivacyUrl = ProfileHelper.GetInstance.PRIVACY_POLICY_URL;
		PrivacyPolicyScreen.SetActive (true);
	}

	public void ShowTermsConditionFun()
	{
		TermsConditionScreen.GetComponent<TermsCondition> ().TermsUrl = ProfileHelper.GetInstance.TERMS_CONDITION_URL;
		TermsConditionScreen.SetActive (true);
	}

	public void ShareControll()
	{
		AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
		intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject> ("setType", "text/plain");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), ANDROID_APP_URL);

		AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
		currentActivity.Call ("startActivity", intentObject);
	}

	public void SignupGameErrorFunCall()
	{
		ErrorToast ("Could not sign in. Please try again.");
	}

	public void LevelCompleteErrorFunCall()
	{
		ErrorToast ("Could not save the level. Please try again.");
	}

	public void SpinnerErrorFunCall()
	{
		ErrorToast ("Could not save the spins. Please try again.");
		if (isPopup) {
			BonusScreenBackCallFunMainNormalCall ();
		} else {
			BonusScreenBackCallFunNormalCall ();
		}
	}

	/// <summary>
	/// A server call failed: the loading screen goes and a toast says what failed.
	/// </summary>
	void ErrorToast(string failed)
	{
		LoadingScreenMain.SetActive (false);
		ToastMessage toast = new ToastMessage ();
		toast.showToastOnUiThread (failed);
	}

	public void CommonButtonTapSound()
	{
		GlobalPlayer.PlayOneShot (CommonButtonTapClip);
	}

	public void ButtonTapSound()
	{
		GlobalPlayer.PlayOneShot (ButtonTapClip);
	}

	public void CorrectTapSound()
	{
		GlobalPlayer.PlayOneShot (CorrectTapClip);
	}

	public void SwipeSound()
	{
		GlobalPlayer.PlayOneShot (SwipeClip);
	}

	public void CorrectButtonSound()
	{
		GlobalPlayer.PlayOneShot (CorrectButtonClip);
	}

	public void ButtonRotateSound()
	{
		GlobalPlayer.PlayOneShot (ButtonRotateClip);
	}

	public void LevelCompleteSound()
	{
		GlobalPlayer.PlayOneShot (LevelCompleteClip);
	}

	public void CoinSound()
	{
		GlobalPlayer.PlayOneShot (CoinClip);
	}
}
