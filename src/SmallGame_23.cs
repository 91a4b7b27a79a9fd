/*
 * Runs a drag-and-drop puzzle: five buttons are dealt to shuffled slots once in Start, and the
 * player drags them one at a time onto target objects. A drop is accepted only for button n on
 * target n, in order from 1 to 5. The accepted button snaps into place and bounces, and the target
 * is destroyed before the count moves on. Any other drop tweens the button back to where it was
 * picked up. When all five are placed, a coroutine blocks touch for one second and reports the
 * level as finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SmallGame_23 : MonoBehaviour
{
	/// <summary>
	/// Index of the dragged button, or -1. It stays set until the drop tween finishes, so no new
	/// pick can start mid-animation.
	/// </summary>
	int SelectedObj;
	int checkComplete;
	int[] Num = new int[20];
	Vector3[] Position = new Vector3[5];

	/// <summary>
	/// Local position the dragged button returns to after a rejected drop.
	/// </summary>
	Vector3 StartPosition;

	/// <summary>
	/// Start runs once per component, so the shuffle is not redone when the object is re-enabled.
	/// </summary>
	void Start ()
	{
		checkComplete = 0;
		SelectedObj = -1;

		for (int i = 0; i < 5; i++) {
			Position [i] = GameObject.Find ("S23_Button" + (i + 1)).GetComponent<RectTransform> ().transform.localPosition;
		}

		GenerateRandom (0, 4);
	}

	void Update ()
	{
		Vector2 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		RaycastHit2D Hit = Physics2D.Raycast (pos, Vector2.zero);
		if (Input.GetMouseButtonDown (0)) {
			if (Hit.collider != null) {
				for (int i = 0; i < 5; i++) {
					if (Hit.collider.gameObject.name == "S23_Button" + (i + 1) && SelectedObj == -1) {
						HelperClass.GetInstance.CommonButtonTapSound ();
						SelectedObj = i;
						StartPosition = Hit.collider.gameObject.GetComponent<RectTransform> ().transform.localPosition;
						// The dragged button's collider is turned off so the raycast on release
						// can reach the target beneath it; enabling the current target's collider
						// is what lets that raycast hit it.
						Hit.collider.gameObject.GetComponent<BoxCollider2D> ().enabled = false;
						GameObject.Find ("S23_Dmy" + (checkComplete + 1)).GetComponent<BoxCollider2D> ().enabled = true;
					}
				}
			}
		}
		else if (Input.GetMouseButton (0)) {
			if (SelectedObj != -1) {
				// pos is a world point, so the held button is moved by its world position.
				GameObject.Find ("S23_Button" + (SelectedObj + 1)).GetComponent<RectTransform> ().transform.position = pos;
			}			
		}
		else if (Input.GetMouseButtonUp (0)) {
			if (SelectedObj != -1) {
				if (Hit.collider != null) {
					// Both checks must pass: the drop has to hit the current target, and the
					// button has to be the one for this step. For example, with checkComplete at 2
					// only S23_Button3 dropped on S23_Dmy3 is accepted.
					if (Hit.collider.gameObject.name == "S23_Dmy" + (checkComplete + 1) && (SelectedObj == checkComplete)) {
						
						// Copying the target's localPosition snaps the button onto it.
						GameObject.Find ("S23_Button" + (checkComplete + 1)).GetComponent<RectTransform> ().transform.localPosition = Hit.collider.gameObject.GetComponent<RectTransform> ().transform.localPosition;

						HelperClass.GetInstance.CorrectButtonSound ();
						// The button grows by 0.2 and shrinks back over 0.4 s in total. The count,
						// the completion check and the release of SelectedObj all wait for this
						// bounce to end.
						DOTween.Sequence ().Append (GameObject.Find ("S23_Button" + (checkComplete + 1)).transform.DOScale (GameObject.Find ("S23_Button" + (checkComplete + 1)).transform.localScale + new Vector3 (0.2f, 0.2f, 0), 0.2f))
							.Append (GameObject.Find ("S23_Button" + (checkComplete + 1)).transform.DOScale (GameObject.Find ("S23_Button" + (checkComplete + 1)).transform.localScale, 0.2f))
							.OnComplete (() => {
							Destroy (Hit.collider.gameObject);
							checkComplete++;

							CheckLevelCompleteFun ();

							SelectedObj = -1;
						});
					}
					else {
						HelperClass.GetInstance.SwipeSound ();
						// The button slides back to StartPosition over 0.5 s, and its collider is
						// re-enabled only after that, so it can be picked up again.
						DOTween.Sequence ().Append (GameObject.Find ("S23_Button" + (SelectedObj + 1)).GetComponent<RectTransform> ().transform.DOLocalMove (StartPosition, 0.5f))
							.OnComplete (() => {
							GameObject.Find ("S23_Button" + (SelectedObj + 1)).GetComponent<BoxCollider2D> ().enabled = true;
							GameObject.Find ("S23_Dmy" + (SelectedObj + 1)).GetComponent<BoxCollider2D> ().enabled = false;
							SelectedObj = -1;
						});
					}
				}
				else {
					HelperClass.GetInstance.SwipeSound ();
					DOTween.Sequence ().Append (GameObject.Find ("S23_Button" + (SelectedObj + 1)).GetComponent<RectTransform> ().transform.DOLocalMove (StartPosition, 0.5f))
						.OnComplete (() => {
						GameObject.Find ("S23_Button" + (SelectedObj + 1)).GetComponent<BoxCollider2D> ().enabled = true;
						GameObject.Find ("S23_Dmy" + (SelectedObj + 1)).GetComponent<BoxCollider2D> ().enabled = false;
						SelectedObj = -1;
					});
				}
			}	
		}
	}

	void CheckLevelCompleteFun()
	{
		Debug.Log (checkComplete);

		// All five buttons have been placed.
		if (checkComplete == 5) {
			StartCoroutine (LevelComplete ());
		}
	}

	IEnumerator LevelComplete ()
	{
		Debug.Log ("Level Complete");

        EventValneren.Touch.TouchDisable();
		yield return new WaitForSeconds (1f);
		EventValneren.Touch.TouchEnable ();

		LevelCompleteCallScript.GetInstance.LevelCompleteFun ();
	}

	void GenerateRandom (int Low, int High)
	{
		// Same rejection shuffle as a permutation of 0..High, placing button i + 1 in slot Num[i].
		for (int i = 0; i < High + 1; i++) {
			bool isOkay = false;

			do {
				isOkay = true;

				Num [i] = Random.Range (0, High + 1);

				for (int j = 0; (isOkay == true) && (j < i); j++) {
					isOkay = !(Num [i] == Num [j]);
				}
			} while (isOkay == false);

			GameObject.Find ("S23_Button" + (i + 1)).GetComponent<RectTransform> ().transform.localPosition = Position [Num [i]];
		}
	}
}
