/*
 * Runs ten rounds of a word-linking game: five letter buttons are dealt to shuffled slots, and the
 * player drags a line from the button holding the next letter to the one after it. Update turns
 * mouse presses into drags. SelectedObject marks a drag from the expected button, and
 * SelectedObject1 marks a drag from any other button, which always snaps back. Four correct links
 * finish a word, raise CheckComplete and call ViewStart, which deals the next word or, after the
 * tenth, starts the level-complete coroutine. Input is ignored while the shared touch switch is
 * off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SmallGame_22 : MonoBehaviour
{
	int CheckComplete;
	/// <summary>
	/// Index of the button a valid drag started from, or -1 when no valid drag is in progress.
	/// </summary>
	int SelectedObject;
	/// <summary>
	/// Set by a drag that starts on a button other than the expected one; only whether it differs
	/// from -1 is ever read.
	/// </summary>
	int SelectedObject1;
	/// <summary>
	/// Index of the next button to link from, 0 to 3 within a word; reaching 4 means the word is
	/// done.
	/// </summary>
	int checkWhichObject;
	int[] Num = new int[10];
	/// <summary>
	/// Slot positions, read back from the buttons at the start of each round. The shuffle only
	/// permutes them, so the set of slots stays the same.
	/// </summary>
	Vector3[] Position = new Vector3[5];

	GameObject Button;

	string SetString;

	void OnEnable ()
	{
		CheckComplete = checkWhichObject = 0;
		SelectedObject = SelectedObject1 = -1;

		for (int i = 0; i < 5; i++) {
			// Starting at zero scale lets the grow tween in ViewStart pop the buttons in.
			GameObject.Find ("S22_Button" + (i + 1)).transform.localScale = new Vector3 (0, 0, 0);
		}

		ViewStart ();
	}

	void Update ()
	{
//		Click Down

		if (!EventValneren.Touch.TouchIsWorking ()) {
			return;
		}

		Vector2 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		// A zero-length 2D raycast returns the collider under the pointer, if there is one.
		RaycastHit2D hit = Physics2D.Raycast (pos, Vector2.zero);
		if (Input.GetMouseButtonDown (0)) {
			if (hit.collider != null) {
				// Only the button after the last link counts, and its collider must still be on.
				// For example, with checkWhichObject at 0 the drag must start on S22_Button1.
				if (hit.collider.gameObject.name == "S22_Button" + (checkWhichObject + 1) && hit.collider.gameObject.GetComponent<BoxCollider2D> ().isActiveAndEnabled) {
					HelperClass.GetInstance.CommonButtonTapSound ();
					SelectedObject = (checkWhichObject);
					Button = hit.collider.gameObject;

					Button.GetComponent<LineRenderer> ().SetPosition (0, Button.GetComponent<RectTransform> ().transform.position);
					Button.GetComponent<LineRenderer> ().SetPosition (1, Button.GetComponent<RectTransform> ().transform.position);
				}
				else {
					for (int i = 0; i < 5; i++) {
						if (hit.collider.gameObject.name == "S22_Button" + (i + 1)) {
							HelperClass.GetInstance.CommonButtonTapSound ();
							SelectedObject1 = (checkWhichObject);
							Button = hit.collider.gameObject;

							Button.GetComponent<LineRenderer> ().SetPosition (0, Button.GetComponent<RectTransform> ().transform.position);
							Button.GetComponent<LineRenderer> ().SetPosition (1, Button.GetComponent<RectTransform> ().transform.position);
						}
					}
				}
			}
		}
		else if (Input.GetMouseButton (0)) {
			if (SelectedObject != -1 || SelectedObject1 != -1) {
				// While the button is held, the line's end follows the pointer.
				Button.GetComponent<LineRenderer> ().SetPosition (1, pos);
			}
		}
//		Click up
		else if (Input.GetMouseButtonUp (0)) {
			if (SelectedObject != -1) {
				// The drag must end on the very next button: from S22_Button1 (SelectedObject 0)
				// it has to land on S22_Button2, so the letters are joined in word order.
				if (hit.collider != null && hit.collider.gameObject.name == "S22_Button" + (SelectedObject + 2)) {
					HelperClass.GetInstance.CorrectTapSound ();
					Button.GetComponent<LineRenderer> ().SetPosition (1, hit.collider.gameObject.GetComponent<RectTransform> ().transform.position);

					// Turning the collider off keeps the finished line in place, since only
					// ViewStart turns it back on.
					Button.GetComponent<BoxCollider2D> ().enabled = false;
					checkWhichObject++;

					if (checkWhichObject == 4) {
						CheckComplete++;
						ViewStart ();
					}
				}
				else {
					// A missed release collapses the line back to a point on the button.
					Button.GetComponent<LineRenderer> ().SetPosition (0, Button.GetComponent<RectTransform> ().transform.position);
					Button.GetComponent<LineRenderer> ().SetPosition (1, Button.GetComponent<RectTransform> ().transform.position);
				}
				SelectedObject = -1;
				Button = null;
			}
			else if (SelectedObject1 != -1) {
				Button.GetComponent<LineRenderer> ().SetPosition (0, Button.GetComponent<RectTransform> ().transform.position);
				Button.GetComponent<LineRenderer> ().SetPosition (1, Button.GetComponent<RectTransform> ().transform.position);
				SelectedObject1 = -1;
				Button = null;
			}
		}
	}

	IEnumerator LevelComplete ()
	{
		CheckComplete++;
		Debug.Log ("Level Complete");

        EventValneren.Touch.TouchDisable();
		yield return new WaitForSeconds (1f);
		EventValneren.Touch.TouchEnable ();

		LevelCompleteCallScript.GetInstance.LevelCompleteFun ();
	}
	
	void ViewStart ()
	{
		SelectedObject = -1;
		checkWhichObject = 0;

		Debug.Log (CheckComplete);

		// Ten words have been linked, one for each case in the switch below.
		if (CheckComplete == 10) {
			StartCoroutine (LevelComplete ());
		}
		else {
			for (int i = 0; i < 5; i++) {
				// Positions are read before the shuffle moves the buttons, so Position holds this
				// round's slots.
				Position [i] = GameObject.Find ("S22_Button" + (i + 1)).GetComponent<RectTransform> ().transform.localPosition;
				GameObject.Find ("S22_Button" + (i + 1)).GetComponent<BoxCollider2D> ().enabled = true;

				GameObject.Find ("S22_Button" + (i + 1)).GetComponent<LineRenderer> ().SetPosition (0, GameObject.Find ("S22_Button" + (i + 1)).GetComponent<RectTransform> ().transform.position);
				GameObject.Find ("S22_Button" + (i + 1)).GetComponent<LineRenderer> ().SetPosition (1, GameObject.Find ("S22_Button" + (i + 1)).GetComponent<RectTransform> ().transform.position);

				// The sequence first tweens the button to zero scale, then grows it to full size
				// over 0.3 s.
				DOTween.Sequence ().Append (GameObject.Find ("S22_Button" + (i + 1)).transform.DOScale (new Vector3 (0, 0, 0), 0.2f))
					.Append (GameObject.Find ("S22_Button" + (i + 1)).transform.DOScale (new Vector3 (1, 1, 1), 0.3f));
			}

			GenerateRandom (0, 4);

			// CheckComplete, which is 0 to 9 here, picks the word; each word has five letters, one
			// for each button.
			switch (CheckComplete) {
			case 0:
				SetString = "TIGER";
				break;

			case 1:
				SetString = "HORSE";
				break;

			case 2:
				SetString = "SNAIL";
				break;

			case 3:
				SetString = "SNAKE";
				break;

			case 4:
				SetString = "MOUSE";
				break;

			case 5:
				SetString = "ROBIN";
				break;

			case 6:
				SetString = "BIRDS";
				break;

			case 7:
				SetString = "LIONS";
				break;

			case 8:
				SetString = "CRANE";
				break;

			case 9:
				SetString = "QUAIL";
				break;
			}

			for (int i = 0; i < 5; i++) {
				GameObject.Find ("S22_Button" + (i + 1)).GetComponentInChildren<Text> ().text = (SetString [i]).ToString ();
			}
		}
	}

	void GenerateRandom (int Low, int High)
	{
		// Rejection sampling: each Num[i] is redrawn until it differs from every earlier entry, so
		// Num[0..High] ends up as a permutation of 0..High. For High = 4, the fifth draw repeats
		// until the one unused index comes up.
		for (int i = 0; i < High + 1; i++) {
			bool isOkay = false;

			do {
				isOkay = true;

				Num [i] = Random.Range (0, High + 1);

				for (int j = 0; (isOkay == true) && (j < i); j++) {
					isOkay = !(Num [i] == Num [j]);
				}
			} while (isOkay == false);

			// Button i + 1 moves to slot Num[i]. Letters are written to the buttons in order, so
			// their order on screen comes out shuffled.
			GameObject.Find ("S22_Button" + (i + 1)).GetComponent<RectTransform> ().transform.localPosition = Position [Num [i]];
		}
	}
}
