/*
 * Holds scene references, the game ID and the server endpoint URLs that the other scripts read. It
 * also holds startup until the device is online. Enabling it hides the plugin, first-scene and
 * profile panels, shows the loading screen and checks reachability every four seconds. Once online
 * it stops checking, then either shows the plugin panel for a new user or requests the returning
 * user's game data.
 */
using UnityEngine;


public class ProfileHelper : MonoBehaviour {

	public string LoginType = "";

	public GameObject PluginGM;
	public GameObject ProfileGM;
	public GameObject ProfileDetailGM;
	public int API_Game_ID;
	public string API_Game_NAME;
	public GameObject FirstScene;
	[HideInInspector]
	public string DetailName;
	[HideInInspector]
	public string Detailstring;

	private static ProfileHelper _instance = null;

	public string userGoogleWebClientId = "Add your valid google web client id";
	public string PRIVACY_POLICY_URL = "Add your valid url";
	public string TERMS_CONDITION_URL = "Add your valid url";
	public string NOTE_URL = "Add your valid url";

	/// <summary>
	/// The endpoint URLs are built from CommonURL once, when the type is initialised, so changing
	/// CommonURL later does not update them.
	/// </summary>
	public static string CommonURL = "https://wallet-api.example/Wallet_API/";
	public static string SignupURL = CommonURL + "applications/signup";		// Signup
	public static string GameOpenAPIURL = CommonURL + "applications/open";
	public static string LevelCompleteURL = CommonURL + "applications/level_complete";
	public static string SpinURL = CommonURL + "applications/spinner";
	public static string StorePurchaseURL = CommonURL + "applications/store";

	public static ProfileHelper GetInstance
	{
		get {
			// If no instance has been enabled, a fresh object is made with new rather than found
			// in the scene, so its GameObject references are unset.
			if (_instance == null) {
				_instance = new ProfileHelper ();
			}
			return _instance;
		}
		set {
			_instance = value;
		}
	}

	void OnEnable()
	{
		GetInstance = this;

		PluginGM.SetActive (false);
		HelperClass.GetInstance.isPopup = true;
		FirstScene.SetActive (false);
		ProfileGM.SetActive (false);

		HelperClass.GetInstance.LoadingScreenMain.SetActive (true);
		// The first check runs after 0.1 s and then every 4 s until CheckInternetFunction cancels
		// it.
		InvokeRepeating ("CheckInternetFunction", 0.1f, 4f);
	}


	void CheckInternetFunction()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			ToastMessage toast = new ToastMessage ();
			toast.showToastOnUiThread ("Please check your Internet Connection.!");
		} else {
			HelperClass.GetInstance.LoadingScreenMain.SetActive (false);
			CancelInvoke ("CheckInternetFunction");
			StartGame ();
		}
	}

	void StartGame()
	{		
		// A first run is assumed only when both keys are missing. With either one stored, the flow
		// goes to the open-game request instead of signup.
		if (!PlayerPrefs.HasKey ("user_name") && !PlayerPrefs.HasKey ("user_id")) {
			PluginGM.SetActive (true);
			HelperClass.GetInstance.isPopup = true;
			FirstScene.SetActive (false);
			ProfileGM.SetActive (false);
		} else {
			StartCoroutine (SendData.GetGameOpenAPIData ());
		}
	}
}
