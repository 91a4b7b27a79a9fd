/*
 * Shows the level-complete panel, scores the finished level with zero to three stars, and handles
 * its Replay and Levels buttons. OnEnable grades the run from PlayArea's Time, animates the earned
 * stars, keeps the best star count per level in PlayerPrefs and fills in coins and score. Update
 * raycasts each click, and a chosen button plays a press tween, and only when that finishes does
 * OnRestartButtonClick or OnExitButtonClick run.
 */
using UnityEngine;

using UnityEngine.UI;

using DG.Tweening;

public class LevelComplete : MonoBehaviour {
	/// <summary>
	/// Star grade of the current run, set in OnEnable and used to pick which stars to animate and
	/// whether to save.
	/// </summary>
	int totalStar;
	// Use this for initialization
	void OnEnable () {
		HelperClass.GetInstance.LevelCompleteSound();

		EventValneren.BackKey.BackKeyDisable();

	// Started as a coroutine with a 1.3 second argument, so it runs alongside the star animations
	// rather than holding OnEnable back.
	StartCoroutine(EventValneren.Touch.TouchPending(1.3f));

		// All three stars are shrunk to nothing first, so a star left showing from an earlier run
		// cannot appear unearned.
		for (int i = 0; i < 3; i++) {
			GameObject.Find ("Complete_StarFront" + (i + 1)).GetComponent<RectTransform>().transform.localScale= new Vector3 (0, 0, 0);
		}

		// Thresholds are checked from high to low: Time 50 fails the 60 test and passes 45, giving
		// 2 stars; Time exactly 10 fails the strict greater-than test and gives 0.
		if (PlayArea.GetInstance.Time >= 60) {
			totalStar = 3;
		} else if (PlayArea.GetInstance.Time >= 45) {
			totalStar = 2;
		} else if (PlayArea.GetInstance.Time > 10) {
			totalStar = 1;
		} else {
			totalStar = 0;
		}
		if (totalStar != 0) {
			for (int i = 0; i < totalStar; i++) {
				// Each star waits i times 0.2 seconds, then grows to 1.3 and settles to 1 over 0.2
				// seconds each, so two stars start at 0 and 0.2 and finish by 0.6 seconds.
				DOTween.Sequence ()
					.AppendInterval (i * .2f)
					.Append (GameObject.Find ("Complete_StarFront" + (i + 1)).transform.DOScale (new Vector3 (1.3f, 1.3f, 1.3f), 0.2f))
					.Append (GameObject.Find ("Complete_StarFront" + (i + 1)).transform.DOScale (new Vector3 (1f, 1f, 1f), .2f));
			}

			// The stored count is replaced only when beaten, so replaying a level cannot lower it;
			// PlayerPrefs.GetInt returns 0 for a key never set.
			if (totalStar > PlayerPrefs.GetInt ("GlobalStar" + PlayerPrefs.GetInt("whichLevel"))) {
				PlayerPrefs.SetInt ("GlobalStar" + PlayerPrefs.GetInt("whichLevel"), totalStar);
			}
		}
		GameObject.Find ("Complete_Coins0").GetComponent<Text>().text = PlayArea.TempPlayCoinVar.ToString();
		GameObject.Find ("Complete_Score0").GetComponent<Text>().text =PlayArea.GetInstance.Score.ToString();

		ValnerenAds.Applovin.getInstance.reqInterstitialAds();
	}

	// Update is called once per frame
	void Update () {
		if (!EventValneren.Touch.TouchIsWorking ())
			return;

		Vector2 touchPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		RaycastHit2D raycastHitOfTouchPos = Physics2D.Raycast (touchPos, Vector2.zero);

		// The raycast with a zero direction only tests the point under the cursor, so it hits
		// whichever 2D collider lies beneath the click.
		if (Input.GetMouseButtonDown (0) && raycastHitOfTouchPos.collider != null) {

			if (raycastHitOfTouchPos.collider.gameObject.name == "Complete_Replay") {
				HelperClass.GetInstance.ButtonTapSound();
				// Touch is turned off before the press tween so a second click cannot start
				// another sequence while this one plays.
				EventValneren.Touch.TouchDisable();
				DOTween.Sequence ()
					.Append (raycastHitOfTouchPos.collider.gameObject.transform.DOScale (raycastHitOfTouchPos.collider.gameObject.transform.localScale - new Vector3 (0.1f, 0.1f, 0.1f), 0.3f))
					.Append (raycastHitOfTouchPos.collider.gameObject.transform.DOScale (new Vector3 (1f, 1f, 1f), 0.2f))
					.OnComplete (()=>{OnRestartButtonClick ();});



			} else if (raycastHitOfTouchPos.collider.gameObject.name == "Complete_Levels") {
				HelperClass.GetInstance.ButtonTapSound();
				EventValneren.Touch.TouchDisable();
				DOTween.Sequence ()
					.Append (raycastHitOfTouchPos.collider.gameObject.transform.DOScale (raycastHitOfTouchPos.collider.gameObject.transform.localScale - new Vector3 (0.1f, 0.1f, 0.1f), 0.3f))
					.Append (raycastHitOfTouchPos.collider.gameObject.transform.DOScale (new Vector3 (1f, 1f, 1f), 0.2f))
					.OnComplete (()=>{OnExitButtonClick();});

			} 
		}

	}



	public void OnRestartButtonClick(){
		ValnerenAds.AdMob.getInstance.HideBannerAds();
		HelperClass.GetInstance.CompleteRestartClickCall ();
	
	}
	public void OnExitButtonClick(){
		ValnerenAds.AdMob.getInstance.HideBannerAds();
		// Destroying the level object comes before the panels are hidden, because hiding
		// levelComplete also deactivates this component.
		Destroy (PlayArea.GetInstance.CurrentLevel);
		HelperClass.GetInstance.playArea.SetActive (false);
		HelperClass.GetInstance.levelComplete.SetActive (false);
	

		HelperClass.GetInstance.levelScreen.SetActive (true);
	}


}
