/*
 * Runs a number-cycling puzzle over 13 buttons: each click advances a button's label by one, and
 * the puzzle is solved when button n shows n for every button. The buttons are then locked, and a
 * coroutine blocks touch for one second before reporting completion.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SmallGame_25 : MonoBehaviour
{
	int checkComplete;

	void OnEnable ()
	{
		checkComplete = 0;
		for (int i = 0; i < 13; i++) {
			GameObject temp = GameObject.Find ("S25_Button" + (i + 1));
			temp.GetComponent<Button> ().onClick.RemoveAllListeners ();
			temp.GetComponent<Button> ().onClick.AddListener (() => {
				OnButtonClick (temp);
			});
		}
	}

	public void OnButtonClick (GameObject Object)
	{
		// Labels wrap from 13 back to 1; for example, 5 becomes 6 and 13 becomes 1. int.Parse
		// needs the label to be a number.
		Object.GetComponentInChildren<Text> ().text = "" + ((int.Parse (Object.GetComponentInChildren<Text> ().text) % 13) + 1);

		HelperClass.GetInstance.CommonButtonTapSound ();

		// The count is redone from zero on each click, since a click can also turn a matching
		// button away from its number.
		checkComplete = 0;
		for (int i = 0; i < 13; i++) {
			if (GameObject.Find ("S25_Button" + (i + 1)).GetComponentInChildren<Text> ().text == "" + (i + 1)) {
				checkComplete++;
			}
		}

		if (checkComplete == 13) {
			for (int i = 0; i < 13; i++) {
				GameObject.Find ("S25_Button" + (i + 1)).GetComponent<Button> ().interactable = false;
			}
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
}
