/*
 * Confirmation popup for a store purchase. On enable it reads the pack StoreScript chose through
 * its static SpinValue, SpinPrice and PurchaseType fields, then shows the amount and price. A tap
 * on Yes or No plays a press animation before acting. Yes hands the purchase to
 * HelperClass.StorePurchaseFun, and No hides the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using EventValneren;
using DG.Tweening;
using ValnerenAds;
using Touch = EventValneren.Touch;


public class StoreConfirmScript : MonoBehaviour {

	int UserCoins, Value, Price, PurchaseType;
	string ValueTemp, PriceTemp;
	public Sprite HintImage;
	public Sprite SpinImage;

	void OnEnable () 
	{
		ValueTemp = PriceTemp = string.Empty;
		BackKey.BackKeyEnable ();
		Touch.TouchEnable();
		UserCoins = PlayerPrefs.GetInt("user_coin");
		Value = StoreScript.SpinValue;
		Price = StoreScript.SpinPrice;
		// PurchaseType 0 means spins and any other value means hints; for example Value 10, Price
		// 89, type 0 shows "10 SPINS" and "89 COINS".
		PurchaseType = StoreScript.PurchaseType;

		PriceTemp = Price+" COINS";
		if(PurchaseType == 0)
		{
			GameObject.Find("StoreConfirmBtnTitle").GetComponent<RectTransform>().localScale = new Vector3(1.0f,1.0f,1.0f);
			GameObject.Find("StoreConfirmBtnTitle").GetComponent<Image>().sprite = SpinImage;
			ValueTemp = Value+" SPINS";
		}
		else
		{
			// The hint sprite is drawn at 1.7 times scale and the spin sprite at 1.0; both
			// branches set the scale because the same title object is reused between packs.
			GameObject.Find("StoreConfirmBtnTitle").GetComponent<RectTransform>().localScale = new Vector3(1.7f,1.7f,1.7f);
			GameObject.Find("StoreConfirmBtnTitle").GetComponent<Image>().sprite = HintImage;
			ValueTemp = Value+" HINTS";
		}

		GameObject.Find("StoreConfirmValueText").GetComponent<Text>().text = ValueTemp;
		GameObject.Find("StoreConfirmPriceText").GetComponent<Text>().text = PriceTemp;
	}

	void Update()
	{
		if (Touch.TouchIsWorking() == false)
			return;

		// The mouse position serves as the touch point, and a raycast with a zero direction only
		// returns a collider lying under that point.
		Vector2 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero);

		if (Input.GetMouseButtonDown(0) && hit.collider != null) 
		{
			if (hit.collider.gameObject.name == "StoreYesBtn") 
			{
				// Touch stays disabled from here until the handler reached through OnComplete
				// re-enables it, after the 0.3 plus 0.2 second press animation.
				Touch.TouchDisable();
				HelperClass.GetInstance.ButtonTapSound();

				Sequence s = DOTween.Sequence();
				s.Append (hit.collider.gameObject.transform.DOScale(hit.collider.gameObject.transform.localScale - new Vector3(0.1f, 0.1f, 0.1f), 0.3f))
					.Append (hit.collider.gameObject.transform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 0.2f))
				 .OnComplete(() => {
					YesBtnFunction();
					});					
			}
			else if (hit.collider.gameObject.name == "StoreNoBtn") 
			{
				Touch.TouchDisable();
				HelperClass.GetInstance.ButtonTapSound();

				Sequence s = DOTween.Sequence();
				s.Append (hit.collider.gameObject.transform.DOScale(hit.collider.gameObject.transform.localScale - new Vector3(0.1f, 0.1f, 0.1f), 0.3f))
					.Append (hit.collider.gameObject.transform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 0.2f))
				.OnComplete(() => {
					NoBtnFunction();
					});
				
			}
		}
	}

	void NoBtnFunction()
	{
		Touch.TouchEnable();
		// Clearing isPopup lets StoreScript.Update handle taps again.
		HelperClass.GetInstance.isPopup = false;
		StoreScript.GetInstance.StoreConfirmObject.SetActive(false);
	}

	void YesBtnFunction()
	{
		Touch.TouchEnable();
		// Only touch is restored here; the popup stays active unless StorePurchaseFun hides it.
		HelperClass.GetInstance.StorePurchaseFun(Value,Price,PurchaseType);
	}
}
