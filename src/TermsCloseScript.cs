/*
 * Back button for the terms screen: enabling it marks a popup as open. A tap on TermsBackBtn plays
 * a press animation, then destroys the web view held by TermsCondition, clears the popup flag and
 * hides the terms screen.
 */
#pragma warning disable 0219
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using EventValneren;
using Touch = EventValneren.Touch;
public class TermsCloseScript : MonoBehaviour {

	void OnEnable () 
	{
		HelperClass.GetInstance.isPopup = true;
		Touch.TouchEnable();
	}

	void Update()
	{		
		if (!Touch.TouchIsWorking ())
			return;
		Vector2 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero);

		if (Input.GetMouseButtonDown(0) && hit.collider != null) 
		{
			if (hit.collider.gameObject.name == "TermsBackBtn")
			{
				Touch.TouchDisable();
				HelperClass.GetInstance.ButtonTapSound();
				Sequence s = DOTween.Sequence();
				s.Append (hit.collider.gameObject.transform.DOScale(hit.collider.gameObject.transform.localScale - new Vector3(0.1f, 0.1f, 0.1f), 0.3f))
					.Append (hit.collider.gameObject.transform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 0.2f))
				.OnComplete(() => {
					Touch.TouchEnable();
					// Destroyed rather than deactivated, so TermsCondition's webViewObject no
					// longer refers to a live object afterwards.
					Destroy(TermsCondition.GetInstance.webViewObject);
					HelperClass.GetInstance.isPopup = false;
					HelperClass.GetInstance.TermsConditionScreen.SetActive(false);
					});
			}	
		}

	}
}
