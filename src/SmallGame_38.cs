/*
 * Shows two number sequences, each with three terms, and asks for the next term of each in two
 * input fields. Start builds the questions through SetQuestion and ShowQuestion and wires each
 * field's end-of-edit event to OnButtonClick. Correct entries lock their field and add to
 * CheckComplete. Update starts LevelComplete once both are right.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using EventValneren;

public class SmallGame_38 : MonoBehaviour {

    int CheckComplete;
    int[] AnswerVar = new int[2];


    // Use this for initialization
    void Start () {
        // Start runs once per object, so the listeners added below are not duplicated and need no
        // clearing.
        CheckComplete = 0;
        SetQuestion();
        for (int i = 0; i < 2; i++)
        {
            // A per-iteration copy, so each listener keeps its own index.
            int sendVar = i;
            GameObject ob = GameObject.Find("S38_Answer" + (i + 1));

            ob.GetComponent<InputField>().onEndEdit.AddListener((string a) =>
            {
                OnButtonClick(ob,sendVar);
            });
        }
    }
	
	// Update is called once per frame
	void Update () {
		// LevelComplete adds one to CheckComplete before its first yield, so it is started only
		// once.
		if(CheckComplete == 2)
        {
            StartCoroutine(LevelComplete());
        }
	}

    void SetQuestion()
    {
        for (int i = 0; i < 2; i++)
        {
            // Each sequence gets its own start value from 21..49, because the integer maximum is
            // excluded.
            ShowQuestion(Random.Range(21, 50), i);
        }
    }

    public void OnButtonClick(GameObject Object,int var)
    {
        // The typed text must match the answer string exactly.
        if (Object.GetComponent<InputField>().text == AnswerVar[var].ToString())
        {
            HelperClass.GetInstance.CorrectTapSound();
            Object.GetComponent<InputField>().enabled = false;
            Object.GetComponent<Image>().color = new Color(0, 255, 0, 255);
            CheckComplete++;
        }else
        {
            Object.GetComponent<Image>().color = new Color(255, 0, 0, 255);
        }
        
    }

    void ShowQuestion(int first,int PositionI)
    {
        if(PositionI == 0)
        {
            GameObject.Find("S38_Q" + (PositionI + 1) + "_1").GetComponentInChildren<Text>().text = first.ToString();
            GameObject.Find("S38_Q" + (PositionI + 1) + "_2").GetComponentInChildren<Text>().text = (first + 10).ToString();
            GameObject.Find("S38_Q" + (PositionI + 1) + "_3").GetComponentInChildren<Text>().text = (first + 10 + 8).ToString();

            // The first sequence's steps shrink by two (10, 8, 6). For example, 30, 40, 48 gives
            // the answer 54.
            AnswerVar[PositionI] = first + 10 + 8 + 6;
        }else
        {
            GameObject.Find("S38_Q" + (PositionI + 1) + "_1").GetComponentInChildren<Text>().text = first.ToString();
            GameObject.Find("S38_Q" + (PositionI + 1) + "_2").GetComponentInChildren<Text>().text = (first + 9).ToString();
            GameObject.Find("S38_Q" + (PositionI + 1) + "_3").GetComponentInChildren<Text>().text = (first + 9 + 9).ToString();

            // The second sequence has a constant step of 9. For example, 25, 34, 43 gives the
            // answer 52.
            AnswerVar[PositionI] = first + 9 + 9 + 9;
            
        }
        Debug.Log(AnswerVar[PositionI]);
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
