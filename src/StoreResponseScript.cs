/*
 * Message popup for store results. On enable it shows the text stored in PlayerPrefs under
 * "error_message". A tap on StoreOKBtn plays a press animation, then clears the HelperClass popup
 * flag and hides StoreScript's response object.
 */
#pragma warning disable 0219
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

using DG.Tweening;
using ValnerenAds;
using EventValneren;
using Touch = EventValneren.Touch;


public class StoreResponseScript : MonoBehaviour {
	
	void OnEnable () 
	{		
		BackKey.BackKeyEnable ();
		Touch.TouchEnable();

		// The key is read on each enable, so the message written most recently before activation
		// is the one shown.
		GameObject.Find("StoreResponseMessage").GetComponent<Text>().text = PlayerPrefs.GetString("error_message");
	}

	void Update()
	{
		if (Touch.TouchIsWorking() == false)
			return;

		Vector2 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero);

		if (Input.GetMouseButtonDown(0) && hit.collider != null) 
		{
			if (hit.collider.gameObject.name == "StoreOKBtn") 
			{
				Touch.TouchDisable();
				HelperClass.GetInstance.ButtonTapSound();

				Sequence s = DOTween.Sequence();
				s.Append (hit.collider.gameObject.transform.DOScale(hit.collider.gameObject.transform.localScale - new Vector3(0.1f, 0.1f, 0.1f), 0.3f))
					.Append (hit.collider.gameObject.transform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 0.2f))
				 .OnComplete(() => {
					ExitButtonFunction();
					});
			}
		}
	}
	
	void ExitButtonFunction()
	{
		Touch.TouchEnable();
		// Clearing isPopup lets the store screen behind this popup resume handling input.
		HelperClass.GetInstance.isPopup = false;
		StoreScript.GetInstance.StoreResponseObject.SetActive(false);
	}
}
