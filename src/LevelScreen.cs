/*
 * Drives the level select screen, showing ten level buttons per page with the stars each level
 * earned. The page index is whichLevel divided by 10 and only Prev and Next change it afterwards;
 * labels are one-based while the GlobalStar keys use the zero-based level number. Listeners are
 * wired once in Awake, stars are drawn again on each OnEnable, and a level opens only when it is
 * the first or the level before it has at least one star.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LevelScreen : MonoBehaviour {
	/// <summary>
	/// Page index; page p covers zero-based levels p times 10 to p times 10 plus 9.
	/// </summary>
	int LevelIncrement;
	// Use this for initialization
	void Awake () {
		// Integer division picks the page: whichLevel 23 gives page 2, labelled Level 21 to Level
		// 30.
		LevelIncrement = PlayerPrefs.GetInt ("whichLevel")/10;
		if (LevelIncrement == 0) {
			GameObject.Find ("Level_Prev_Btn").GetComponent<Button>().interactable = false;
		}
		else if(LevelIncrement==3){
			// Next is disabled at page 3, so the buttons page no further than that.
			GameObject.Find ("Level_Next_Btn").GetComponent<Button>().interactable = false;
		}
		for (int i = 0; i < 10; i++) {
			GameObject.Find ("Level_" + (i + 1)).GetComponentInChildren<Text> ().text = "Level " + (i + LevelIncrement*10 + 1);
		}

		GameObject.Find ("Level_Prev_Btn").GetComponent<Button> ().onClick.AddListener (() => {
			OnPrevButtonClick ();
		});
		GameObject.Find ("Level_Next_Btn").GetComponent<Button> ().onClick.AddListener (() => {
			OnNextButtonClick ();
		});
		GameObject.Find ("Level_Close_Btn").GetComponent<Button> ().onClick.AddListener (() => {
			OnCloseButtonClick ();
		});
		GameObject.Find("Level_Bonus_Btn").GetComponent<Button>().onClick.AddListener(()=>{
			BonusScreenCallFun();
		});
		for (int i = 0; i < 10; i++) {
			// The copy gives each lambda its own index, because a for loop shares one variable
			// across iterations and every closure would otherwise see 10.
			int Var = i;
			GameObject.Find ("Level_" + (i + 1)).GetComponent<Button> ().onClick.AddListener (() => {
				OnLevelButtonClick (Var);
			});
		}
	}
	void OnEnable(){
		EventValneren.BackKey.BackKeyEnable();
		EventValneren.Touch.TouchEnable();
		ValnerenAds.AdMob.getInstance.HideBannerAds();
		for (int i = 0; i < 10; i++) {
			// A level's stored count sets how many of its three star images are scaled up to full
			// size.
			for (int j = 0; j < PlayerPrefs.GetInt("GlobalStar" + (i + LevelIncrement*10)); j++) {
				DOTween.Sequence ()
					.Append (GameObject.Find ("StarFront" + (i + 1) + "_" + (j + 1)).transform.DOScale (new Vector3 (1f, 1f, 1f), 0.2f));

			}

		}

		ValnerenAds.AdMob.getInstance.RequestInterstitial();


	}

	// Update is called once per frame
void Update () {
	if (!EventValneren.Touch.TouchIsWorking ())
		return;
	// GetKey is true on every frame the key is held; the back key is disabled before closing so a
	// held Escape is not handled again.
	if (Input.GetKey (
			KeyCode.Escape)) {
			EventValneren.BackKey.BackKeyDisable();
			OnCloseButtonClick ();
	}
}
	public void BonusScreenCallFun()
	{
		ValnerenAds.AdMob.getInstance.HideBannerAds();
		HelperClass.GetInstance.ButtonTapSound();
		HelperClass.GetInstance.BonusScreenCallFun();
	}
	public void OnCloseButtonClick(){
		ValnerenAds.AdMob.getInstance.HideBannerAds();
		HelperClass.GetInstance.ButtonTapSound();

		EventValneren.Touch.TouchDisable();

		HelperClass.GetInstance.LevelSceneSwapBack ();
	}



	public void OnLevelButtonClick(int PlayLevel){
		ValnerenAds.AdMob.getInstance.HideBannerAds();
		HelperClass.GetInstance.ButtonTapSound();
		// Level 0 is always open; any other level needs at least one star on the level before it,
		// so page 1 button 4 (level 14) checks GlobalStar13.
		if (PlayLevel + LevelIncrement * 10 == 0) {
			PlayerPrefs.SetInt ("whichLevel", (PlayLevel + LevelIncrement * 10));

			EventValneren.Touch.TouchDisable();

			HelperClass.GetInstance.LevelSceneSwapPlay ();

		} else if (PlayerPrefs.GetInt ("GlobalStar" + ((PlayLevel + LevelIncrement * 10) - 1)) > 0) {
			// whichLevel is written before the swap so the play scene and later LevelComplete read
			// the chosen level.
			PlayerPrefs.SetInt ("whichLevel", (PlayLevel + LevelIncrement * 10));

			EventValneren.Touch.TouchDisable();
			HelperClass.GetInstance.LevelSceneSwapPlay ();

		}
		else{
			// A locked level leaves whichLevel and touch state unchanged.
			SendData.ShowLevelError();
			ValnerenAds.AdMob.getInstance.HideBannerAds();

		}


	}
	public void OnPrevButtonClick(){
		HelperClass.GetInstance.ButtonTapSound();
		LevelIncrement--;
		// Both buttons are first made interactable so leaving page 3 turns Next back on; only the
		// new bound is disabled afterwards.
		GameObject.Find ("Level_Prev_Btn").GetComponent<Button>().interactable = true;
		GameObject.Find ("Level_Next_Btn").GetComponent<Button>().interactable = true;
		if (LevelIncrement == 0) {
			GameObject.Find ("Level_Prev_Btn").GetComponent<Button>().interactable = false;
		}
		for (int i = 0; i < 10; i++) {
			// All three stars of every slot are hidden before the earned ones are drawn again,
			// since the new page may hold fewer stars.
			for (int j = 0; j < 3; j++) {
				DOTween.Sequence ()
					.Append (GameObject.Find ("StarFront" + (i + 1) + "_" + (j + 1)).transform.DOScale (new Vector3 (0f, 0f, 0f), 0.2f));
			}

			// The button shrinks to zero and grows back over 0.4 seconds while its label is
			// changed right away.
			DOTween.Sequence ()
				.Append (GameObject.Find ("Level_" + (i + 1)).transform.DOScale (new Vector3 (0f, 0f, 0f), 0.2f))
				.Append (GameObject.Find ("Level_" + (i + 1)).transform.DOScale (new Vector3 (1f, 1f, 1f), 0.2f));
			GameObject.Find ("Level_" + (i + 1)).GetComponentInChildren<Text> ().text = "Level " + (i + LevelIncrement*10 +1);
			for (int j = 0; j < PlayerPrefs.GetInt("GlobalStar" + (i + LevelIncrement*10)); j++) {

				DOTween.Sequence ()
					.Append (GameObject.Find ("StarFront" + (i + 1) + "_" + (j + 1)).transform.DOScale (new Vector3 (1f, 1f, 1f), 0.2f));

			}
		}
	}
	public void OnNextButtonClick(){
		HelperClass.GetInstance.ButtonTapSound();

		// Mirror of OnPrevButtonClick in the other direction, with page 3 as the upper bound.
		LevelIncrement++;
		GameObject.Find ("Level_Prev_Btn").GetComponent<Button>().interactable = true;

		GameObject.Find ("Level_Next_Btn").GetComponent<Button>().interactable = true;
		if (LevelIncrement == 3) {
			GameObject.Find ("Level_Next_Btn").GetComponent<Button>().interactable = false;
		}
		for (int i = 0; i < 10; i++) {
			for (int j = 0; j < 3; j++) {
				DOTween.Sequence ()
					.Append (GameObject.Find ("StarFront" + (i + 1) + "_" + (j + 1)).transform.DOScale (new Vector3 (0f, 0f, 0f), 0.2f));
			}
			DOTween.Sequence ()
			.Append (GameObject.Find ("Level_" + (i + 1)).transform.DOScale (new Vector3 (0f, 0f, 0f), 0.2f))
				.Append (GameObject.Find ("Level_" + (i + 1)).transform.DOScale (new Vector3 (1f, 1f, 1f), 0.2f));
			GameObject.Find ("Level_" + (i + 1)).GetComponentInChildren<Text> ().text = "Level " + (i + LevelIncrement*10 +1);
			for (int j = 0; j < PlayerPrefs.GetInt("GlobalStar" + (i + LevelIncrement*10)); j++) {

				DOTween.Sequence ()
					.Append (GameObject.Find ("StarFront" + (i + 1) + "_" + (j + 1)).transform.DOScale (new Vector3 (1f, 1f, 1f), 0.2f));

			}
		}
	}
}
