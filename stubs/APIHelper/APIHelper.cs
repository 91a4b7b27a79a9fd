// Stand-in for the Google/Facebook sign-in plug-in that sits on the PluginGM panel. No account is
// reached: the host calls SignIn with the account it signs in as; it stores the name, email and
// picture under the keys in userDetail, and the login type under "logintype", then sends the
// game's sign-up request.
using UnityEngine;

public class APIHelper : MonoBehaviour {

	// The PlayerPrefs keys for the signed-in name, email and picture.
	public string[] userDetail = { "signin_name", "signin_email", "signin_picture" };

	private static APIHelper _instance = null;

	public static APIHelper GetInstance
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

	public void SignIn(string loginType, string name, string email, string picture)
	{
		PlayerPrefs.SetString (userDetail [0], name);
		PlayerPrefs.SetString (userDetail [1], email);
		PlayerPrefs.SetString (userDetail [2], picture);
		PlayerPrefs.SetString ("logintype", loginType);
		Debug.Log ("SignIn: " + loginType + " " + name + " " + email);
		StartCoroutine (SendData.getGameSignUp ());
	}
}
