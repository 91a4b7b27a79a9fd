using UnityEngine;

/// <summary>
/// Plays the saved level: puts a copy of its mini-game under the play area and counts the level's
/// time down once a second; the back key pauses.
/// </summary>
public class PlayArea : MonoBehaviour {

	public GameObject[] Levels;

	public static int TempPlayCoinVar;
	[HideInInspector]
	public int WhichLevel, Time, Score;
	[HideInInspector]
	public GameObject CurrentLevel, SmallLevel;

	private static PlayArea _instance = null;

	public static PlayArea GetInstance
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
		// whichLevel is zero-based; WhichLevel counts from 1, as CharacterScript's cases do.
		WhichLevel = PlayerPrefs.GetInt ("whichLevel") + 1;
		Time = PlayerPrefs.GetInt ("total_time");
		Score = Time;
		TempPlayCoinVar = PlayerPrefs.GetInt ("obj_coin");
		// The level picker and the level-complete screen leave touch and the back key off.
		EventValneren.Touch.TouchEnable ();
		EventValneren.BackKey.BackKeyEnable ();

		CurrentLevel = SmallLevel = Instantiate (Levels [PlayerPrefs.GetInt ("whichLevel")], transform);
		CurrentLevel.SetActive (true);
		InvokeRepeating ("TimerFun", 1f, 1f);
	}

	void OnDisable()
	{
		CancelInvoke ("TimerFun");
	}

	void TimerFun()
	{
		if (Time > 0) {
			Time--;
		}
		Score = Time;
	}

	void Update()
	{
		if (!EventValneren.Touch.TouchIsWorking () || HelperClass.GetInstance.isPopup)
			return;

		if (Input.GetKey (KeyCode.Escape)) {
			CancelInvoke ("TimerFun");
			HelperClass.GetInstance.isPopup = true;
			EventValneren.BackKey.BackKeyDisable ();
			HelperClass.GetInstance.pauseScreen.SetActive (true);
		}
	}
}
