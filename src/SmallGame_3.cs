/*
 * Runs a number puzzle on nine buttons. OnEnable gives them a shuffled set of labels from 1 to 9
 * and wires each button to OnButtonClick. Each tap steps the tapped button's label up by one,
 * wrapping 9 to 1. The level completes when every S3_Buttoni shows i, and then all buttons are
 * disabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EventValneren;
using DG.Tweening;

public class SmallGame_3 : MonoBehaviour
{
    int[] Num = new int[20];
    int checkComplete;

    // Use this for initialization
    void OnEnable()
    {
        GenerateRandom(0, 8);

        // Listeners are replaced on every enable, so re-enabling adds no duplicates and one tap
        // advances a button once.
        for (int i = 0; i < 9; i++)
        {
            GameObject Temp = GameObject.Find("S3_Button" + (i + 1));
            Temp.GetComponent<Button>().onClick.RemoveAllListeners();
            Temp.GetComponent<Button>().onClick.AddListener(delegate ()
            {
                OnButtonClick(Temp);
            });
        }
    }

    public void OnButtonClick(GameObject Object)
    {
        // The label cycles through 1..9: 4 becomes 5, and 9 becomes (9 % 9) + 1 = 1. The text must
        // parse as an integer.
        Object.GetComponentInChildren<Text>().text = "" + ((int.Parse(Object.GetComponentInChildren<Text>().text) % 9) + 1);
        HelperClass.GetInstance.CommonButtonTapSound();
        // Recounted from zero on every tap, so checkComplete holds how many buttons currently show
        // their own number.
        checkComplete = 0;
        for (int i = 0; i < 9; i++)
        {
            if (GameObject.Find("S3_Button" + (i + 1)).GetComponentInChildren<Text>().text == ("" + (i + 1)))
            {
                checkComplete++;
            }
        }
        if (checkComplete == 9)
        {
            for (int i = 0; i < 9; i++)
            {
                GameObject.Find("S3_Button" + (i + 1)).GetComponent<Button>().interactable = false;
            }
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

    void GenerateRandom(int Low, int High)
    {
        // Rejection sampling as above: with High 8, Num[0..8] becomes a permutation of 0..8. Each
        // label is that value plus one, so the labels 1..9 appear once each; Low is not used.
        for (int i = 0; i < High + 1; i++)
        {
            bool isNewNumber = false;
            do
            {
                isNewNumber = true;
                Num[i] = Random.Range(0, High + 1);
                for (int j = 0; isNewNumber && j < i; j++)
                {
                    isNewNumber = Num[i] != Num[j];
                }
            } while (isNewNumber == false);
            GameObject.Find("S3_Button" + (i + 1)).GetComponentInChildren<Text>().text = "" + (Num[i] + 1);
        }
    }

}
