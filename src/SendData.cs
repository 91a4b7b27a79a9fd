/*
 * Talks to the wallet server with form POSTs and copies each successful reply into PlayerPrefs.
 * Each static coroutine posts the application ID to an endpoint from ProfileHelper. Every request
 * except signup also sends the stored user_id. Most of them route a network or HTTP error and a
 * reply whose success value is 0 to the same HelperClass handler. Otherwise they store the
 * returned coin, money, hint, object-coin, spin and time values before switching screens. Because
 * the coroutines are static, a caller must run them with StartCoroutine on some MonoBehaviour.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using UnityEngine.Networking;

[System.Serializable]
public class User
{
	public string wallet_email_id;
	public string user_name;
	public string user_email;
	public string mobile_number;
	public string profile_pic;
	public int user_id;
	public int wallet_user_id;
	public int user_country;

	public User(int wallet_user_id, string wallet_email_id, string user_name, string user_email,string mobile_number, int user_id, string profile_pic, int user_country)
	{
		this.wallet_email_id = wallet_email_id;
		this.user_name = user_name;
		this.user_email = user_email;
		this.mobile_number = mobile_number;
		this.profile_pic = profile_pic;
		this.user_id = user_id;
		this.wallet_user_id = wallet_user_id;
		this.user_country = user_country;
	}

	public string getWalletEmailID()
	{
		return wallet_email_id;
	}

	public string getUserName()
	{
		return user_name;
	}

	public string getUserEmail()
	{
		return user_email;
	}

	public string getMobileNumber()
	{
		return mobile_number;
	}

	public string getProfilePic()
	{
		return profile_pic;
	}

	public int getUserID()
	{
		return user_id;
	}

	public int getWalletUserID()
	{
		return wallet_user_id;
	}

	public int getUserCountry()
	{
		return user_country;
	}
}

[System.Serializable]
public class GameDetail
{
	public string user_id;
	public string user_coin;
}

public class SendData : MonoBehaviour {

	private static SendData _instance = null;

	/// <summary>
	/// Creates an instance with new when none exists. The constructor below also registers itself,
	/// so the most recently constructed object becomes the shared one.
	/// </summary>
	public static SendData GetInstance
	{
		get {
			if (_instance == null) {
				_instance = new SendData ();
			}
			return _instance;
		}
		set {
			_instance = value;
		}
	}

	public SendData()
	{
		GetInstance = this;
	}

	/// <summary>
	/// ShowError and ShowLevelError only show fixed toast texts and change no state.
	/// </summary>
	public static void ShowError()
	{
		ToastMessage toast = new ToastMessage ();
		toast.showToastOnUiThread ("You don't have enough coins!");
	}

	public static void ShowLevelError()
	{
		ToastMessage toast = new ToastMessage ();
		toast.showToastOnUiThread ("You have minimum 1 star in previous level to Play this level.");
	}

	public static System.Collections.IEnumerator getGameSignUp()
	{
		WWWForm form = new WWWForm();
		// The ID is sent as text. The userDetail entries are used as PlayerPrefs keys, not as
		// values, and an unset key yields an empty string.
		form.AddField("application_id", ""+ProfileHelper.GetInstance.API_Game_ID);     // Application ID
		form.AddField("user_name", PlayerPrefs.GetString (APIHelper.GetInstance.userDetail [0]));
		form.AddField("user_email", PlayerPrefs.GetString (APIHelper.GetInstance.userDetail [1]));
		form.AddField("user_profile", PlayerPrefs.GetString (APIHelper.GetInstance.userDetail [2]));
		form.AddField("country_id", "");
		form.AddField("account_type", PlayerPrefs.GetString ("logintype"));   // Login Type Google or Facebook
		form.AddField("device_id", ""+SystemInfo.deviceUniqueIdentifier);    // Device UDID
		form.AddField("token_id", "");                     // Firebase Notification Token Id

		UnityWebRequest www = UnityWebRequest.Post (ProfileHelper.SignupURL, form);
		// The coroutine resumes here only after the request finishes, so everything below works on
		// the completed response.
		yield return www.Send();

		// Transport and HTTP status failures go to the same signup error handler as a reply whose
		// success value is 0.
		if(www.isNetworkError || www.isHttpError)
		{
			HelperClass.GetInstance.SignupGameErrorFunCall ();
		}
		else
		{
			string data = www.downloadHandler.text;

			// The body must be JSON that matches Get_Json_Data, and its user member supplies the
			// identity fields stored below.
			Get_Json_Data get_json_data = JsonUtility.FromJson<Get_Json_Data>(data); 
			User user = get_json_data.user;

			if (get_json_data.getSuccess () == 0) {
				HelperClass.GetInstance.SignupGameErrorFunCall ();
			} else {
				ToastMessage toast = new ToastMessage ();
				toast.showToastOnUiThread (get_json_data.getMessage ());

				// The other coroutines read these keys back. user_id is posted with every later
				// request, and ProfileHelper.StartGame checks user_name and user_id to skip signup
				// next time.
				PlayerPrefs.SetString ("email_id", user.getUserEmail());   
				PlayerPrefs.SetInt ("user_id", user.getUserID());   
				PlayerPrefs.SetString ("user_name", user.getUserName());   
				PlayerPrefs.SetInt ("user_coin", get_json_data.getUserCoin ());    
				PlayerPrefs.SetString ("user_rupees", get_json_data.getUserMoney ()); 
				PlayerPrefs.SetInt ("user_hint", get_json_data.getUserHint ());     
				PlayerPrefs.SetInt ("obj_coin", get_json_data.getObjCoin ());      
				PlayerPrefs.SetInt ("total_spin", get_json_data.getUserSpin ());      
				PlayerPrefs.SetInt ("total_time", get_json_data.getLevelTime ());    
				PlayerPrefs.SetString ("profile_picture", user.getProfilePic ());    

				// Undoes the state that ProfileHelper.OnEnable set up by clearing the popup flag
				// and the loading screen it raised.
				ProfileHelper.GetInstance.FirstScene.SetActive (true);
				ProfileHelper.GetInstance.PluginGM.SetActive (false);
				ProfileHelper.GetInstance.ProfileGM.SetActive (true);
				HelperClass.GetInstance.isPopup = false;

				HelperClass.GetInstance.LoadingScreenMain.SetActive (false);
			}
		}
		// Reached on every branch, so the request is always disposed.
		www.Dispose ();
	}

	/// <summary>
	/// ProfileHelper.StartGame calls this for a returning user. It refreshes the stored balances
	/// and, unlike signup, leaves the plugin panel and the stored identity alone.
	/// </summary>
	public static System.Collections.IEnumerator GetGameOpenAPIData()
	{
		WWWForm form = new WWWForm();
		// PlayerPrefs.GetInt returns 0 for a missing key, so without a stored user_id the request
		// sends 0.
		form.AddField("user_id", PlayerPrefs.GetInt("user_id"));     // Users Id
		form.AddField("application_id", ""+ProfileHelper.GetInstance.API_Game_ID);     // Application ID

		UnityWebRequest www = UnityWebRequest.Post (ProfileHelper.GameOpenAPIURL, form);
		yield return www.Send();

		if(www.isNetworkError || www.isHttpError)
		{
			HelperClass.GetInstance.SignupGameErrorFunCall ();
		}
		else
		{
			string data = www.downloadHandler.text;

			Get_Json_Game_Open already = JsonUtility.FromJson<Get_Json_Game_Open>(data); 

			if (already.getSuccess () == 0) {
				HelperClass.GetInstance.SignupGameErrorFunCall ();
			} else {
				// Only balances are overwritten. Email, name and picture keep the values saved at
				// signup.
				PlayerPrefs.SetInt ("user_coin", already.getUserCoin ());     
				PlayerPrefs.SetString ("user_rupees", already.getUserMoney ());    
				PlayerPrefs.SetInt ("user_hint", already.getUserHint ());      
				PlayerPrefs.SetInt ("obj_coin", already.getObjCoin ());      
				PlayerPrefs.SetInt ("total_spin", already.getUserSpin ());      
				PlayerPrefs.SetInt ("total_time", already.getLevelTime ());   

				ProfileHelper.GetInstance.FirstScene.SetActive (true);
				ProfileHelper.GetInstance.ProfileGM.SetActive (true);
				HelperClass.GetInstance.isPopup = false;

				HelperClass.GetInstance.LoadingScreenMain.SetActive (false);
			}
 		}
		www.Dispose ();
	}


	/// <summary>
	/// Reports a finished level with the coins and hints earned. On success it shows the
	/// level-complete screen and removes PlayArea's current level object.
	/// </summary>
	public static System.Collections.IEnumerator SendGameLevelCompleteAPI(int coin, int whichLevel, int hint)
	{
		WWWForm form = new WWWForm();
		form.AddField("user_id", PlayerPrefs.GetInt("user_id"));     // Users Id
		form.AddField("application_id", ""+ProfileHelper.GetInstance.API_Game_ID);     // Application ID
		form.AddField("current_level", whichLevel);
		form.AddField("reward_coin", coin);
		form.AddField("current_hint", hint);

		UnityWebRequest www = UnityWebRequest.Post (ProfileHelper.LevelCompleteURL, form);
		yield return www.SendWebRequest();

		if(www.isNetworkError || www.isHttpError)
		{
			HelperClass.GetInstance.LevelCompleteErrorFunCall ();
		}
		else
		{
			string data = www.downloadHandler.text;

			// Reuses the game-open reply shape, so the same balance getters apply.
			Get_Json_Game_Open curr_res = JsonUtility.FromJson<Get_Json_Game_Open>(data); 

			if (curr_res.getSuccess () == 0) {
				HelperClass.GetInstance.LevelCompleteErrorFunCall ();
			} else {
				PlayerPrefs.SetInt ("user_coin", curr_res.getUserCoin ());     
				PlayerPrefs.SetString ("user_rupees", curr_res.getUserMoney ());    
				PlayerPrefs.SetInt ("user_hint", curr_res.getUserHint ());      
				PlayerPrefs.SetInt ("obj_coin", curr_res.getObjCoin ());      
				PlayerPrefs.SetInt ("total_spin", curr_res.getUserSpin ());      
				PlayerPrefs.SetInt ("total_time", curr_res.getLevelTime ());     

				HelperClass.GetInstance.levelComplete.SetActive (true);
				// Destroy can be called from this static method because it is a static member of
				// UnityEngine.Object.
				Destroy (PlayArea.GetInstance.SmallLevel);
				HelperClass.GetInstance.LoadingScreenMain.SetActive (false);
			}
		}
		www.Dispose ();
	}

	/// <summary>
	/// Sends the spin counters. The reply, not these arguments, becomes the stored total_spin and
	/// coin values.
	/// </summary>
	public static System.Collections.IEnumerator SendGameSpinnerAPI(int UserDefaultSpin, int UserUsedSpin, int UserRewardSpin, int UserRewardCoins, int UserRemainSpin)
	{
		WWWForm form = new WWWForm();
		form.AddField("user_id", PlayerPrefs.GetInt("user_id"));     // Users Id
		form.AddField("application_id", ""+ProfileHelper.GetInstance.API_Game_ID);     // Application ID
		form.AddField("default_spin", UserDefaultSpin);
		form.AddField("used_spin", UserUsedSpin);
		form.AddField("reward_spin", UserRewardSpin);
		form.AddField("reward_coin", UserRewardCoins);
		form.AddField("remain_spin", UserRemainSpin);

		UnityWebRequest www = UnityWebRequest.Post (ProfileHelper.SpinURL, form);
		yield return www.SendWebRequest();

		if(www.isNetworkError || www.isHttpError)
		{
			HelperClass.GetInstance.SpinnerErrorFunCall ();
		}
		else
		{
			string data = www.downloadHandler.text;

			Get_Json_Game_Open curr_res = JsonUtility.FromJson<Get_Json_Game_Open>(data); 

			if (curr_res.getSuccess () == 0) {
				HelperClass.GetInstance.SpinnerErrorFunCall ();
			} else {
				PlayerPrefs.SetInt ("user_coin", curr_res.getUserCoin ());     
				PlayerPrefs.SetString ("user_rupees", curr_res.getUserMoney ());    
				PlayerPrefs.SetInt ("user_hint", curr_res.getUserHint ());      
				PlayerPrefs.SetInt ("obj_coin", curr_res.getObjCoin ());      
				PlayerPrefs.SetInt ("total_spin", curr_res.getUserSpin ());      
				PlayerPrefs.SetInt ("total_time", curr_res.getLevelTime ());     

				// isPopup is raised by StartGame and by the OnEnable of ProfileHelper,
				// PrivacyPolicy and TermsCondition. While it is set, a successful spin clears it
				// and returns to the main and profile screens. Otherwise the level screen is
				// shown.
				if(HelperClass.GetInstance.isPopup)
				{
					HelperClass.GetInstance.isPopup = false;
					HelperClass.GetInstance.mainScreen.SetActive (true);
					ProfileHelper.GetInstance.ProfileGM.SetActive (true);
				}
				else
				{
					HelperClass.GetInstance.levelScreen.SetActive (true);
				}
			}
		}
		www.Dispose ();
	}

	/// <summary>
	/// Sends a store purchase. Both a failed and a successful reply end in StorePurchaseError. The
	/// server's message is saved under error_message before that call, and only success also stores
	/// the new balances. After a network or HTTP error, error_message keeps its earlier value.
	/// </summary>
	public static System.Collections.IEnumerator StorePurchaseAPI(int Value, int Price, int PurchaseType)
	{
		WWWForm form = new WWWForm();
		form.AddField("user_id", PlayerPrefs.GetInt("user_id"));     // Users Id
		form.AddField("application_id", ""+ProfileHelper.GetInstance.API_Game_ID);     // Application ID
		form.AddField("purchase_value", Value);
		form.AddField("purchase_price", Price);
		form.AddField("purchase_type", PurchaseType);

		UnityWebRequest www = UnityWebRequest.Post (ProfileHelper.StorePurchaseURL, form);
		yield return www.SendWebRequest();

		if(www.isNetworkError || www.isHttpError)
		{
			HelperClass.GetInstance.StorePurchaseError ();
		}
		else
		{
			string data = www.downloadHandler.text;

			Get_Json_Game_Open curr_res = JsonUtility.FromJson<Get_Json_Game_Open>(data); 

			if (curr_res.getSuccess () == 0) {
				PlayerPrefs.SetString ("error_message", curr_res.getMessage ());    
				HelperClass.GetInstance.StorePurchaseError ();
			} else {
				PlayerPrefs.SetInt ("user_coin", curr_res.getUserCoin ());     
				PlayerPrefs.SetString ("user_rupees", curr_res.getUserMoney ());    
				PlayerPrefs.SetInt ("user_hint", curr_res.getUserHint ());      
				PlayerPrefs.SetInt ("obj_coin", curr_res.getObjCoin ());      
				PlayerPrefs.SetInt ("total_spin", curr_res.getUserSpin ());      
				PlayerPrefs.SetInt ("total_time", curr_res.getLevelTime ());     

				PlayerPrefs.SetString ("error_message", curr_res.getMessage ());    
				HelperClass.GetInstance.StorePurchaseError ();
			}
		}
		www.Dispose ();
	}
}
