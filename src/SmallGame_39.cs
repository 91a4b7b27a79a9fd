/*
 * Runs a colour puzzle with three buttons. Each click moves that button to the next of six
 * colours. OnEnable gives each button a random starting colour and a click handler. OnButtonClick
 * advances the colour and then checks whether button i shows ColorCode[i] for every i. When all
 * three match, the buttons are locked and LevelComplete runs.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using EventValneren;

public class SmallGame_39 : MonoBehaviour {

    int checkComplete;
    int[] Num = new int[20];
    Color[] ColorCode = new Color[6];

    /// <summary>
    /// Current colour index for each button. Only the first three entries are used.
    /// </summary>
    int[] Position = new int[7];

	// Use this for initialization
	void OnEnable () {

        ColorCode[0] = new Color(1f, 0.45f, 0f, 1f);
        ColorCode[1] = new Color(0.8f, 0f, 1f, 1f);
        ColorCode[2] = Color.green;
        ColorCode[3] = Color.cyan;
        ColorCode[4] = Color.blue;
        ColorCode[5] = Color.grey;

        checkComplete = 0;
        for (int i = 0; i < 3; i++)
        {
            // Each button takes its own fresh shuffle of 0..5 into Num, so starting colours can
            // repeat.
            GenerateRandom(0, 5);
            // Position[i] takes the i-th entry of this shuffle, so each button's start index is in
            // 0..5.
            Position[i] = Num[i];

            GameObject.Find("S39_Answer" + (i + 1)).GetComponent<Image>().color = ColorCode[Num[i]];

            GameObject ob = GameObject.Find("S39_Answer" + (i + 1));
            // A per-iteration copy, so each click handler keeps its own button index.
            int k = i;

            ob.GetComponent<Button>().onClick.RemoveAllListeners();
            ob.GetComponent<Button>().onClick.AddListener(() =>
            {
                OnButtonClick(ob,k);
            });
        }
    }

    public void OnButtonClick(GameObject Object, int num)
    {
        HelperClass.GetInstance.CommonButtonTapSound();
        // Wraps after the last colour: index 5 advances to 0.
        Position[num] = ((Position[num] + 1) % 6);
        Object.GetComponent<Image>().color = ColorCode[Position[num]];

        checkComplete = 0;

        int i;
        // Stops at the first button whose colour does not match its target, so i ends at 3 only
        // when all three match.
        for (i = 0; i < 3; i++)
        {
            if (GameObject.Find("S39_Answer" + (i + 1)).GetComponent<Image>().color != ColorCode[i])
            {
                break;
            }
        }

        Debug.Log(i);
        if (i == 3) // Complete
        {
            for (i = 0; i < 3; i++)
            {
                // Making the buttons non-interactable stops further clicks, so LevelComplete is
                // started once.
                GameObject.Find("S39_Answer" + (i + 1)).GetComponent<Button>().interactable = false;
            }
            StartCoroutine(LevelComplete());
        }
    }
    
    IEnumerator LevelComplete()
    {
        checkComplete++;
        Debug.Log("Level Complete");
        EventValneren.Touch.TouchDisable();
        yield return new WaitForSeconds(1f);
        EventValneren.Touch.TouchEnable();
        LevelCompleteCallScript.GetInstance.LevelCompleteFun();
    }

    // Random Number Generator
    void GenerateRandom(int Low, int High)
    {
        // Fills Num[0..High] with a shuffle of 0..High. Each slot redraws until its value differs
        // from every earlier slot. High + 1 must not exceed Num's 20 slots.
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
