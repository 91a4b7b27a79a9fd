/*
 * Runs a tapping game with fifteen buttons. Each button shows a different start value from 10 to
 * 24. Each click lowers that button's number by one. A button that reaches zero is disabled, and
 * when all fifteen are done LevelComplete runs. OnEnable fills the numbers from a shuffle and
 * attaches the click handlers.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using EventValneren;

public class SmallGame_40 : MonoBehaviour {

    int checkComplete;
    int[] Num = new int[20];

    // Use this for initialization
    void OnEnable () {
        checkComplete = 0;
        // Fills Num[0..14] with a shuffle of 0..14, so adding 10 gives each value from 10 to 24
        // exactly once. Clearing every button takes 10 + ... + 24 = 255 clicks.
        GenerateRandom(0, 14);

        for (int i = 0; i < 15; i++)
        {
            int VarI = i;
            GameObject.Find("S40_Text" + (i+1)).GetComponent<Text>().text = (Num[i] + 10).ToString();

            GameObject ob = GameObject.Find("S40_Button" + (i + 1));
            ob.GetComponent<Button>().onClick.RemoveAllListeners();
            ob.GetComponent<Button>().onClick.AddListener(() =>
            {
                OnButtonClick(ob,VarI);
            });
        }
    }

    public void OnButtonClick(GameObject Object,int VarI)
    {
        HelperClass.GetInstance.CommonButtonTapSound();
        // The displayed text is the counter itself: it is parsed, decreased and written back, so a
        // button showing 12 needs 12 clicks.
        GameObject.Find("S40_Text" + (VarI+1)).GetComponent<Text>().text = string.Empty + (int.Parse(GameObject.Find("S40_Text" + (VarI + 1)).GetComponent<Text>().text) - 1);
        if (GameObject.Find("S40_Text" + (VarI + 1)).GetComponent<Text>().text == "0")
        {
            // Disabling the button at "0" means the value never goes below zero and each button is
            // counted once.
            Object.GetComponent<Button>().interactable = false;
            checkComplete++;
        }

        // After the fifteenth button reaches zero, none can be clicked, so LevelComplete starts
        // only once.
        if (checkComplete == 15)
        {
            StartCoroutine(LevelComplete());
        }
    }

    IEnumerator LevelComplete()
    {
        Debug.Log("Level Complete");
        EventValneren.Touch.TouchDisable();
        yield return new WaitForSeconds(1f);
        EventValneren.Touch.TouchEnable();
        LevelCompleteCallScript.GetInstance.LevelCompleteFun();
    }

    // Random Number Generator
    void GenerateRandom(int Low, int High)
    {
        // Each slot redraws until it differs from every earlier slot, which leaves Num[0..High]
        // holding a shuffle of 0..High.
        for (int i = 0; i < High + 1; i++)
        {
            bool isNewNumber = false;
            do
            {
                isNewNumber = true;
                Num[i] = UnityEngine.Random.Range(0, High + 1);
                for (int j = 0; isNewNumber && j < i; j++)
                {
                    isNewNumber = !(Num[i] == Num[j]);
                }
            } while (!isNewNumber);
        }
    }
}
