/*
 * Shows four random numbers and their sum, then asks for two weighted totals typed into input
 * fields. OnEnable draws the numbers through SetQuestion and wires each field's end-of-edit event
 * to OnButtonClick, which checks the text against AnswerVar. A correct field locks and turns
 * green, and a wrong one turns red. Update starts LevelComplete once both are right.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using EventValneren;

public class SmallGame_37 : MonoBehaviour {

    int CheckComplete;
    /// <summary>
    /// Expected answers for the two fields, filled by ShowQuestion.
    /// </summary>
    int[] AnswerVar = new int[2];


	// Use this for initialization
	void OnEnable () {
        CheckComplete = 0;
        SetQuestion();
        for (int i = 0; i < 2; i++)
        {
            // A per-iteration copy, so each listener keeps its own index instead of sharing the
            // loop variable.
            int sendVar = i;

            GameObject ob = GameObject.Find("S37_Q" + (i + 1) + "_Answer");
            // A field solved in an earlier round is opened again.
            ob.GetComponent<InputField>().enabled = true;
            ob.GetComponent<Image>().color = Color.white;
            // Clearing first keeps repeated enables from stacking duplicate handlers on the same
            // field.
            ob.GetComponent<InputField>().onEndEdit.RemoveAllListeners();
            ob.GetComponent<InputField>().onEndEdit.AddListener((string a) =>
            {
                OnButtonClick(ob, sendVar);
            });
        }
    }
	
	// Update is called once per frame
	void Update () {
		if(CheckComplete == 2)
        {
            // LevelComplete raises CheckComplete to 3 before its first yield, so on later frames
            // this test fails and the coroutine is not started again.
            StartCoroutine(LevelComplete());
        }
	}

    public void OnButtonClick(GameObject Object, int var)
    {
        // An exact string match: "210" passes, but "0210" or text with spaces does not.
        if (Object.GetComponent<InputField>().text == AnswerVar[var].ToString())
        {
            HelperClass.GetInstance.CorrectTapSound();
            Object.GetComponent<InputField>().enabled = false;
            Object.GetComponent<Image>().color = new Color(0f, 255f, 0f, 255f);
            CheckComplete++;
        }
        else
        {
            Object.GetComponent<Image>().color = new Color(255f, 0f, 0f, 255f);
        }
    }

    void SetQuestion()
    {
        // Integer ranges exclude the maximum, so the numbers are 10..24, 30..49, 40..59 and
        // 20..39.
        ShowQuestion(Random.Range(10, 25), Random.Range(30, 50), Random.Range(40, 60), Random.Range(20, 40));
    }

    void ShowQuestion(int first, int second, int third,int fourth)
    {
        GameObject.Find("S37_Q1").GetComponentInChildren<Text>().text = first.ToString();
        GameObject.Find("S37_Q2").GetComponentInChildren<Text>().text = second.ToString();
        GameObject.Find("S37_Q3").GetComponentInChildren<Text>().text = third.ToString();
        GameObject.Find("S37_Q4").GetComponentInChildren<Text>().text = fourth.ToString();

        GameObject.Find("S37_AnswerMain").GetComponentInChildren<Text>().text = (first + second + third + fourth).ToString();

        // With 10, 30, 40 and 20, the sum shown is 100, the first answer is 10 + 60 + 120 + 20 =
        // 210, and the second is 20 + 90 + 80 + 40 = 230.
        AnswerVar[0] = first + second * 2 + third * 3 + fourth;
        AnswerVar[1] = first * 2 + second * 3 + third * 2 + fourth * 2;
    }

    IEnumerator LevelComplete()
    {
        CheckComplete++;
        Debug.Log("Level Complete");
        EventValneren.Touch.TouchDisable();
        yield return new WaitForSeconds(1f);
        EventValneren.Touch.TouchEnable();
        LevelCompleteCallScript.GetInstance.LevelCompleteFun();
    }

}
