/*
 * Runs a word puzzle over three rows of letter buttons. OnEnable writes the scrambled prompts into
 * S7_Q1 to S7_Q3 and wires each button under S7_Panel1 to S7_Panel3 to OnButtonClick. Each click
 * advances that button's letter by one, wrapping after Z, then checks all fourteen buttons against
 * fixed letters; on a full match it disables every button and LevelComplete hands off after a
 * one-second delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using EventValneren;
using Touch = EventValneren.Touch;
using UnityEngine.UI;

public class SmallGame_7 : MonoBehaviour
{
    /// <summary>
    /// Set when completion starts and cleared on each enable.
    /// </summary>
    bool CheckComplete;

    private void OnEnable()
    {
        // The listeners are replaced on every enable, so re-enabling leaves one handler on each
        // button.
        CheckComplete = false;
        GameObject.Find("S7_Q1").GetComponent<Text>().text = "E P A P L";
        GameObject.Find("S7_Q2").GetComponent<Text>().text = "L B L A";
        GameObject.Find("S7_Q3").GetComponent<Text>().text = "D Y T E D";
        for (int j = 0; j < 3; j++)
        {
            // The button count per row comes from the panel's child count, so buttons must be
            // named S7_Qn_Button1 upward to match it.
            for (int i = 0; i < (GameObject.Find("S7_Panel" + (j + 1)).transform.childCount); i++)
            {
                // Copies of the loop counters: a lambda capturing j or i directly would see the
                // values they hold after the loops end.
                int J = j;
                int I = i;
                GameObject ob = GameObject.Find("S7_Q" + (j + 1) + "_Button" + (i + 1));
                ob.GetComponent<Button>().onClick.RemoveAllListeners();
                ob.GetComponent<Button>().onClick.AddListener(() => OnButtonClick(ob, J, I));
            }
        }
    }

    public void OnButtonClick(GameObject Object, int varJ, int varI)
    {
        HelperClass.GetInstance.CommonButtonTapSound();
        // Only the first character of the label is read and replaced, so each label must be
        // non-empty.
        Object.GetComponentInChildren<Text>().text = "" + getNextChar(Object.GetComponentInChildren<Text>().text[0]);

        // Guards against starting completion twice.
        if (!CheckComplete)
        {
            if (GameObject.Find("S7_Q1_Button1").GetComponentInChildren<Text>().text[0] == 'A' &&
            GameObject.Find("S7_Q1_Button2").GetComponentInChildren<Text>().text[0] == 'P' &&
            GameObject.Find("S7_Q1_Button3").GetComponentInChildren<Text>().text[0] == 'P' &&
            GameObject.Find("S7_Q1_Button4").GetComponentInChildren<Text>().text[0] == 'L' &&
            GameObject.Find("S7_Q1_Button5").GetComponentInChildren<Text>().text[0] == 'E' &&
            GameObject.Find("S7_Q2_Button1").GetComponentInChildren<Text>().text[0] == 'B' &&
            GameObject.Find("S7_Q2_Button2").GetComponentInChildren<Text>().text[0] == 'A' &&
            GameObject.Find("S7_Q2_Button3").GetComponentInChildren<Text>().text[0] == 'L' &&
            GameObject.Find("S7_Q2_Button4").GetComponentInChildren<Text>().text[0] == 'L' &&
            GameObject.Find("S7_Q3_Button1").GetComponentInChildren<Text>().text[0] == 'T' &&
            GameObject.Find("S7_Q3_Button2").GetComponentInChildren<Text>().text[0] == 'E' &&
            GameObject.Find("S7_Q3_Button3").GetComponentInChildren<Text>().text[0] == 'D' &&
            GameObject.Find("S7_Q3_Button4").GetComponentInChildren<Text>().text[0] == 'D' &&
            GameObject.Find("S7_Q3_Button5").GetComponentInChildren<Text>().text[0] == 'Y')
            {
                for (int j = 0; j < 3; j++)
                {
                    for (int i = 0; i < (GameObject.Find("S7_Panel" + (j + 1)).transform.childCount); i++)
                    {
                        GameObject.Find("S7_Q" + (j + 1) + "_Button" + (i + 1)).GetComponent<Button>().interactable = false;
                    }
                }
                StartCoroutine(LevelComplete());
            }
        }
    }

    /// <summary>
    /// Returns the next uppercase letter, wrapping Z to A. Example: 'Z' is 90; 91 − 65 = 26, 26 %
    /// 26 = 0, giving 'A'.
    /// </summary>
    static char getNextChar(char c)
    {
        return (char)((((c + 1) - 'A') % 26) + 'A');
    }

    IEnumerator LevelComplete()
    {
        // Raised first, so clicks during the one-second wait do not start completion again.
        CheckComplete = true;
        Debug.Log("Level Complete");
        Touch.TouchDisable();
        yield return new WaitForSeconds(1);
        Touch.TouchEnable();
        LevelCompleteCallScript.GetInstance.LevelCompleteFun();
    }

}
