/*
 * Runs a matching game in which the player draws a line from each of four buttons to its box,
 * S24_Button n to S24_Box n. A correct match locks touch while both objects grow, shrink to
 * nothing and are destroyed. A wrong release snaps the line back. Update checks every frame for
 * four matches and then starts the level-complete coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SmallGame_24 : MonoBehaviour
{
	int CheckComplete;
	int SelectedObject = -1;

	GameObject Button;

	void OnEnable ()
	{
		CheckComplete = 0;
		SelectedObject = -1;
	}

	void Update ()
	{
		if (!EventValneren.Touch.TouchIsWorking ()) {
			return;
		}

		Vector2 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		RaycastHit2D Hit = Physics2D.Raycast (pos, Vector2.zero);
		if (Input.GetMouseButtonDown (0)) {
			if (Hit.collider != null) {
				for (int i = 0; i < 4; i++) {
					// Destroyed buttons can no longer be hit, so only unmatched ones can start a
					// drag.
					if (Hit.collider.gameObject.name == "S24_Button" + (i + 1)) {
						SelectedObject = (i);
						HelperClass.GetInstance.CommonButtonTapSound ();
						Button = Hit.collider.gameObject;

						Button.GetComponent<LineRenderer> ().SetPosition (0, Button.GetComponent<RectTransform> ().transform.position);
						Button.GetComponent<LineRenderer> ().SetPosition (1, Button.GetComponent<RectTransform> ().transform.position);
					}
				}
			}
		}
		else if (Input.GetMouseButton (0)) {
			if (SelectedObject != -1) {
				Button.GetComponent<LineRenderer> ().SetPosition (1, pos);
			}
		}
		else if (Input.GetMouseButtonUp (0)) {
			
			if (SelectedObject != -1) {
				// The release must land on the box with the same number. For example, a drag from
				// S24_Button2 (SelectedObject 1) needs S24_Box2.
				if (Hit.collider != null && Hit.collider.gameObject.name == "S24_Box" + (SelectedObject + 1)) {
					// Touch stays off until the box's tween ends, and Update returns early
					// meanwhile, so no new drag can start while the pair animates.
					EventValneren.Touch.TouchDisable ();
					HelperClass.GetInstance.CorrectButtonSound ();
					Button.GetComponent<LineRenderer> ().SetPosition (1, Hit.collider.gameObject.GetComponent<RectTransform> ().transform.position);

					// Each pop grows by 0.5 over 0.7 s and then shrinks to zero over 0.3 s; the
					// selection is cleared when the button's sequence completes.
					DOTween.Sequence ().Append (Button.transform.DOScale (Button.transform.localScale + new Vector3 (0.5f, 0.5f, 0), 0.7f))
						.Append (Button.transform.DOScale (new Vector3 (0, 0, 0), 0.3f))
						.OnComplete (() => {
						Destroy (Button);
						SelectedObject = -1;
						Button = null;
					});

					DOTween.Sequence ().Append (Hit.collider.gameObject.transform.DOScale (Hit.collider.gameObject.transform.localScale + new Vector3 (0.5f, 0.5f, 0), 0.7f))
						.Append (Hit.collider.gameObject.transform.DOScale (new Vector3 (0, 0, 0), 0.3f))
						.OnComplete (() => {
						Destroy (Hit.collider.gameObject);
						EventValneren.Touch.TouchEnable ();
					});

					// The match is counted at once rather than when the tweens end, so the fourth
					// match is seen in the same frame.
					CheckComplete++;
				}
				else {
					Button.GetComponent<LineRenderer> ().SetPosition (0, Button.GetComponent<RectTransform> ().transform.position);
					Button.GetComponent<LineRenderer> ().SetPosition (1, Button.GetComponent<RectTransform> ().transform.position);
					SelectedObject = -1;
					Button = null;
				}
			}
		}
		if (CheckComplete == 4) {
			StartCoroutine (LevelComplete ());
		}
	}

	IEnumerator LevelComplete ()
	{
		// Raising the count to 5 first makes the per-frame check in Update fail from then on, so
		// the coroutine starts only once.
		CheckComplete++;
		EventValneren.Touch.TouchDisable ();
		// 1.2 s outlasts the 1 s pop of the last pair.
		yield return new WaitForSeconds (1.2f);
		EventValneren.Touch.TouchEnable ();
		Debug.Log ("Level Complete");

        LevelCompleteCallScript.GetInstance.LevelCompleteFun ();
	}
}
