/*
 * Store screen controller. On enable it resets the chosen pack, hides banner ads, shows the saved
 * coin total and requests an interstitial. Update ignores input while HelperClass.isPopup is set
 * and closes the store on Escape or StoreCloseBtn. A tap under StoreBtn_1 to StoreBtn_6 goes to
 * setStoreValue, which stores the pack in static fields read by StoreConfirmScript, then opens the
 * confirm popup or shows an error when coins fall short.
 */
#pragma warning disable 0219
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using EventValneren;
using DG.Tweening;
using ValnerenAds;
using Touch = EventValneren.Touch;
public class StoreScript : MonoBehaviour 
{
	private static StoreScript _instance = null;

	public static StoreScript GetInstance 
	{
		get 
		{
			return _instance;
		}
	}
	/// <summary>
	/// The first instance constructed becomes the one GetInstance returns; later instances leave it
	/// unchanged.
	/// </summary>
	public StoreScript()
	{
		if (_instance == null) {
			_instance = this;
		}
	}

	/// <summary>
	/// Static so StoreConfirmScript can read the chosen pack without holding a reference to this
	/// object.
	/// </summary>
	public static int SpinValue, SpinPrice, PurchaseType;
	int UserCoins;

	public GameObject StoreConfirmObject, StoreResponseObject;

	void OnEnable()
	{
		SpinValue = SpinPrice = 0;

		AdMob.getInstance.HideBannerAds ();
		BackKey.BackKeyEnable ();
		Touch.TouchEnable();
		// Coins are read only on enable; setStoreValue compares prices against this cached value.
		UserCoins = PlayerPrefs.GetInt("user_coin");
		GameObject.Find ("StoreCoinPanel").GetComponentInChildren<Text>().text = UserCoins.ToString ();

		StartApp.getInstance.RequestInterstitial ();
	}

	void Update()
	{
		if (HelperClass.GetInstance.isPopup) 
		{
			return;
		}

		if (Touch.TouchIsWorking() == false)
			return;
		
		Vector2 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero);

		// GetKey is true on every frame the key is held, not only the first.
		if (Input.GetKey(KeyCode.Escape)) //OnBackKeyPress
		{ 
			BackKey.BackKeyDisable ();
			OnCloseButtonClick();
		}		

		else if (Input.GetMouseButtonDown(0) && hit.collider != null) 
		{
			if (hit.collider.gameObject.name == "StoreCloseBtn")
			{
				Touch.TouchDisable();
				HelperClass.GetInstance.ButtonTapSound();

				Sequence s = DOTween.Sequence();
				s.Append (hit.collider.gameObject.transform.DOScale(hit.collider.gameObject.transform.localScale - new Vector3(0.1f, 0.1f, 0.1f), 0.3f))
					.Append (hit.collider.gameObject.transform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 0.2f))
					.OnComplete(() => {
					OnCloseButtonClick();
					});
			}
			else
			{
				for(int i = 0; i < 6; i++)
				{					
					// The parent's name is matched, so the hit collider must be a child of
					// StoreBtn_1 to StoreBtn_6; the loop index i is zero based.
					if (hit.collider.gameObject.transform.parent.name == ("StoreBtn_" + (i+1)))
					{
						Touch.TouchDisable();
						HelperClass.GetInstance.ButtonTapSound();

						Sequence s = DOTween.Sequence();
						// Store buttons settle at scale 0.5 after the press, not 1.
						s.Append (hit.collider.gameObject.transform.DOScale(hit.collider.gameObject.transform.localScale - new Vector3(0.05f, 0.05f, 0.05f), 0.2f))
							.Append (hit.collider.gameObject.transform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 0.15f))
							.OnComplete(() => {
							// The lambda captures i, and break exits before i is incremented, so
							// the callback receives the index that matched.
							setStoreValue(i);
							});
						break;
					}
				}
			}
		}
	}
	void setStoreValue(int Count)
	{
		switch(Count)
		{
			case 0:
				{
					SpinValue = 5;SpinPrice = 49;PurchaseType = 0;
					break;
				}
			case 1:
				{
					SpinValue = 10;SpinPrice = 89;PurchaseType = 0;;
					break;
				}
			case 2:
				{
					SpinValue = 20;SpinPrice = 169;PurchaseType = 0;;
					break;
				}
			case 3:
				{
					SpinValue = 1;SpinPrice = 49;PurchaseType = 1;
					break;
				}
			case 4:
				{
					SpinValue = 3;SpinPrice = 129;PurchaseType = 1;
					break;
				}
			case 5:
				{
					SpinValue = 5;SpinPrice = 199;PurchaseType = 1;
					break;
				}
			default:
				{
					break;
				}
		}

		// Example: StoreBtn_3 gives index 2, 20 spins for 169 coins. With 150 coins the error path
		// runs and touch is re-enabled here. With 169 or more the confirm popup opens and isPopup
		// blocks this screen's Update.
		if (UserCoins >= SpinPrice) 
		{
			HelperClass.GetInstance.isPopup = true;
			StoreConfirmObject.SetActive(true);
		}
		else
		{
			Touch.TouchEnable();
			HelperClass.GetInstance.ShowErrorMessageStore();
		}
	}


	public void OnCloseButtonClick()
	{
		Touch.TouchDisable();
		HelperClass.GetInstance.StoreScreenCloseFun();
	}
}
