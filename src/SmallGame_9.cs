/*
 * Runs a rotation puzzle of thirty-six tiles whose target angle follows their index modulo 4.
 * Rather than rescanning, OnButtonClick keeps CheckComplete as a running count: it removes the
 * clicked tile if it was on target, rotates it 45 degrees clockwise, and adds it back if it is on
 * target now. When the count reaches 36 every tile is disabled and LevelComplete hands off after a
 * one-second delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using EventValneren;
using Touch = EventValneren.Touch;
using UnityEngine.UI;

public class SmallGame_9 : MonoBehaviour
{
    /// <summary>
    /// Running count of on-target tiles. It starts at 0 on enable, so it equals the true count only
    /// if no tile begins inside its window.
    /// </summary>
    int CheckComplete;

    private void OnEnable()
    {
        CheckComplete = 0;
        for (int i = 0; i < 36; i++)
        {
            int I = i;
            GameObject ob = GameObject.Find("S9_Button" + (i + 1));
            ob.GetComponent<Button>().onClick.RemoveAllListeners();
            // The listener passes the same tile that the handler finds again by the name with var
            // + 1.
            ob.GetComponent<Button>().onClick.AddListener(() => OnButtonClick(ob, I));
        }
    }

    public void OnButtonClick(GameObject Object, int var)
    {
        // Targets by index: remainder 0 wants about 180, 1 about 90, 2 about 270 and 3 about 0
        // degrees. These checks run before rotating, to remove a tile that is about to leave its
        // target.
        if (var % 4 == 0)
        {
            if (GameObject.Find("S9_Button" + (var + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z < 190 && GameObject.Find("S9_Button" + (var + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z > 170)
            {
                CheckComplete -= 1;
            }
        }
        if (var % 4 == 1)
        {
            if (GameObject.Find("S9_Button" + (var + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z < 100 && GameObject.Find("S9_Button" + (var + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z > 80)
            {
                CheckComplete -= 1;
            }
        }
        if (var % 4 == 2)
        {
            if (GameObject.Find("S9_Button" + (var + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z < 280 && GameObject.Find("S9_Button" + (var + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z > 260)
            {
                CheckComplete -= 1;
            }
        }
        if (var % 4 == 3)
        {
            // eulerAngles.z is never negative, so the window on either side of 0 is below 10 or
            // above 350.
            if (GameObject.Find("S9_Button" + (var + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z < 10 || GameObject.Find("S9_Button" + (var + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z > 350)
            {
                CheckComplete -= 1;
            }
        }
        HelperClass.GetInstance.ButtonRotateSound();
        // Turns the tile 45 degrees clockwise; eight clicks bring it back to where it started.
        Object.GetComponent<RectTransform>().Rotate(new Vector3(0, 0, -45));
        // Same windows after rotating. Example: index 5 wants 90; starting at 0, its sixth click
        // lands near 90 and adds one, and its seventh click first subtracts one, then turns it to
        // 45.
        if (var % 4 == 0)
        {
            if (GameObject.Find("S9_Button" + (var + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z < 190 && GameObject.Find("S9_Button" + (var + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z > 170)
            {
                CheckComplete += 1;
            }
        }
        if (var % 4 == 1)
        {
            if (GameObject.Find("S9_Button" + (var + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z < 100 && GameObject.Find("S9_Button" + (var + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z > 80)
            {
                CheckComplete += 1;
            }
        }
        if (var % 4 == 2)
        {
            if (GameObject.Find("S9_Button" + (var + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z < 280 && GameObject.Find("S9_Button" + (var + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z > 260)
            {
                CheckComplete += 1;
            }
        }
        if (var % 4 == 3)
        {
            if (GameObject.Find("S9_Button" + (var + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z < 10 || GameObject.Find("S9_Button" + (var + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z > 350)
            {
                CheckComplete += 1;
            }
        }
        // Completion needs all thirty-six tiles on target at once.
        if (CheckComplete == 36)
        {
            for (int i = 0; i < 36; i++)
            {
                GameObject.Find("S9_Button" + (i + 1)).GetComponent<Button>().interactable = false;
            }
            StartCoroutine(LevelComplete());
        }
    }

    IEnumerator LevelComplete()
    {
        CheckComplete += 1;
        Debug.Log("Level Complete");
        Touch.TouchDisable();
        yield return new WaitForSeconds(1);
        Touch.TouchEnable();
        LevelCompleteCallScript.GetInstance.LevelCompleteFun();
    }

}
