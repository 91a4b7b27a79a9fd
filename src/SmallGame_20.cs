/*
 * Runs a rotation puzzle with 15 buttons. Enabling it gives each button's first child a start
 * angle and wires up its click. Each click turns that child another 45 degrees and then re-reads
 * all 15 angles. When every angle sits inside its target window, the buttons are locked and a
 * coroutine blocks touch for one second before reporting the level as finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SmallGame_20 : MonoBehaviour
{
    /// <summary>
    /// Number of buttons whose child angle is inside its target window; it is recounted from zero
    /// on every click.
    /// </summary>
    private int checkComplete;

    private void OnEnable()
    {
        checkComplete = 0;
        for (int i = 0; i < 15; i++)
        {
			// Rotate adds to the current rotation, so the start angle chosen by i % 4 (270, 45,
			// 180 or 90 degrees) is applied on top of whatever the child already has.
			if (i % 4 == 0) {
				GameObject.Find ("S20_Button" + (i + 1)).transform.GetChild (0).transform.Rotate (new Vector3 (0, 0, 270));
			}
			else if (i % 4 == 1) {
				GameObject.Find ("S20_Button" + (i + 1)).transform.GetChild (0).transform.Rotate (new Vector3 (0, 0, 45));
			}
			else if (i % 4 == 2) {
				GameObject.Find ("S20_Button" + (i + 1)).transform.GetChild (0).transform.Rotate (new Vector3 (0, 0, 180));
			}
			else {
				GameObject.Find ("S20_Button" + (i + 1)).transform.GetChild (0).transform.Rotate (new Vector3 (0, 0, 90));
			}

			GameObject temp = GameObject.Find("S20_Button" + (i + 1));

			// temp is declared inside the loop, so each listener captures its own button, and
			// RemoveAllListeners stops a re-enable from stacking a second handler.
			temp.GetComponent<Button>().onClick.RemoveAllListeners();
			temp.GetComponent<Button>().onClick.AddListener(() =>
			{
				OnButtonClick(temp);
			});
        }
    }

    public void OnButtonClick(GameObject Object)
    {
		HelperClass.GetInstance.ButtonRotateSound ();

		Object.transform.GetChild (0).transform.Rotate (new Vector3 (0, 0, 45));

		checkComplete = 0;
		// eulerAngles.z is world-space and lies between 0 and 360, so each window brackets one
		// angle: about 90 for buttons 1, 3, 5 and 8, about 45 for 2, 6, 7, 11 and 12, about 135
		// for 4, 9, 10, 14 and 15, and about 270 for 13. For example, a child of button 1 that
		// starts at 0 is set to 270 and needs four clicks (270 + 180 = 450, read as 90) to match.
		for (int i = 0; i < 15; i++) {
			if (i == 0 || i == 2 || i == 4 || i == 7) {
				if (GameObject.Find ("S20_Button" + (i + 1)).transform.GetChild (0).transform.rotation.eulerAngles.z < 95f && GameObject.Find ("S20_Button" + (i + 1)).transform.GetChild (0).transform.rotation.eulerAngles.z > 85f) {
					checkComplete++;
				}
			}
			else if (i == 1 || i == 5 || i == 6 || i == 10 || i == 11) {
				if (GameObject.Find ("S20_Button" + (i + 1)).transform.GetChild (0).transform.rotation.eulerAngles.z < 55f && GameObject.Find ("S20_Button" + (i + 1)).transform.GetChild (0).transform.rotation.eulerAngles.z > 35f) {
					checkComplete++;
				}
			}
			else if (i == 3 || i == 8 || i == 9 || i == 13 || i == 14) {
				if (GameObject.Find ("S20_Button" + (i + 1)).transform.GetChild (0).transform.rotation.eulerAngles.z < 155f && GameObject.Find ("S20_Button" + (i + 1)).transform.GetChild (0).transform.rotation.eulerAngles.z > 125f) {
					checkComplete++;
				}
			}
			else if (i == 12) {
				if (GameObject.Find ("S20_Button" + (i + 1)).transform.GetChild (0).transform.rotation.eulerAngles.z < 280f && GameObject.Find ("S20_Button" + (i + 1)).transform.GetChild (0).transform.rotation.eulerAngles.z > 260f) {
					checkComplete++;
				}
			}
		}

		// The buttons are made non-interactable before the coroutine starts, so the solved layout
		// can't be turned again while it waits.
		if (checkComplete == 15) {
			for (int i = 0; i < 15; i++) {
				GameObject.Find ("S20_Button" + (i + 1)).GetComponent<Button> ().interactable = false;
			}
			StartCoroutine (LevelComplete ());
		}
    }

	IEnumerator LevelComplete()
	{
		Debug.Log ("Level Complete");

        EventValneren.Touch.TouchDisable();
		yield return new WaitForSeconds (1f);
		EventValneren.Touch.TouchEnable ();

		LevelCompleteCallScript.GetInstance.LevelCompleteFun ();
	}
}
