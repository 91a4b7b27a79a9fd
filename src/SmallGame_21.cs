/*
 * Sets four sums of the form (a + b) × c from random numbers, shows each row's three numbers on
 * its buttons, and checks what the player types into the matching input field. A right answer
 * locks that field and turns it green, while a wrong one turns it red. The fourth right answer
 * starts the level-complete coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SmallGame_21 : MonoBehaviour
{
	int CheckComplete;
	/// <summary>
	/// Expected answer for each row; ShowQuestion fills it and OnButtonClick reads it by index.
	/// </summary>
	int[] AnswerVar = new int[4];
	void OnEnable ()
	{
		CheckComplete = 0;

		SetQuestion ();

		for (int i = 0; i < 4; i++) {
			// A for-loop variable is one variable shared by all iterations, so this copy gives
			// each listener its own row index.
			int var = i;
			GameObject temp = GameObject.Find ("S21_Option" + (i + 1));
			// A field solved in an earlier round is opened again.
			temp.GetComponent<InputField> ().enabled = true;
			temp.GetComponent<Image> ().color = Color.white;
			temp.GetComponent<InputField> ().onEndEdit.RemoveAllListeners ();
			temp.GetComponent<InputField> ().onEndEdit.AddListener ((string s) => {
				OnButtonClick (temp, var);
			});
		}
	}

	public void OnButtonClick (GameObject Object, int var)
	{
		int answer;
		if (int.TryParse (Object.GetComponent<InputField> ().text, out answer) && answer == AnswerVar [var]) {
			HelperClass.GetInstance.CorrectTapSound ();
			Object.GetComponent<InputField> ().enabled = false;
			Object.GetComponent<Image> ().color = new Color (0f, 1f, 0f);
			CheckComplete++;
		} else {
			Object.GetComponent<Image> ().color = new Color (1f, 0f, 0f);
		}

		if (CheckComplete == 4) {
			StartCoroutine (LevelComplete ());
		}
	}

	void SetQuestion ()
	{
		for (int i = 0; i < 4; i++) {
			// Random.Range with ints excludes the maximum, so a is 1 to 4, b is 5 to 9 and c is 10
			// to 19, and answers run from (1 + 5) × 10 = 60 to (4 + 9) × 19 = 247.
			ShowQuestion (Random.Range (1, 5), Random.Range (5, 10), Random.Range (10, 20), i);
		}
	}

	void ShowQuestion (int first, int second, int third, int PositionI)
	{
		GameObject.Find ("S21_Button" + (PositionI + 1) + "_1").GetComponentInChildren<Text> ().text = first.ToString ();
		GameObject.Find ("S21_Button" + (PositionI + 1) + "_2").GetComponentInChildren<Text> ().text = second.ToString ();
		GameObject.Find ("S21_Button" + (PositionI + 1) + "_3").GetComponentInChildren<Text> ().text = third.ToString ();
		// For example, 3, 7 and 12 give (3 + 7) × 12 = 120.
		AnswerVar [PositionI] = (first + second) * third;
		Debug.Log (AnswerVar [PositionI]);
	}

	IEnumerator LevelComplete ()
	{
		// The coroutine body runs up to its first yield inside StartCoroutine, so the count passes
		// 4 at once and later edits can't start the coroutine again.
		CheckComplete++;
		Debug.Log ("Level Complete");

		EventValneren.Touch.TouchDisable();
		yield return new WaitForSeconds (1f);
		EventValneren.Touch.TouchEnable ();

		LevelCompleteCallScript.GetInstance.LevelCompleteFun ();
	}
}
