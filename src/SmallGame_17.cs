/*
 * Runs a counter puzzle of 26 buttons whose labels must each be set to the button's own number.
 * Each click advances one label and then recounts every button. When all 26 match, the buttons are
 * locked and LevelComplete hands off after a one-second touch lock.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;

public class SmallGame_17 : MonoBehaviour {

    // Use this for initialization
    int checkComplete;
    void Start () {
        checkComplete = 0;
        for (int i = 0; i < 26; i++)
        {
            GameObject ob = GameObject.Find("S17_Button" + (i + 1));
            ob.GetComponent<Button>().onClick.AddListener(() => { OnButtonClick(ob); });
        }
     

    }

    public void OnButtonClick(GameObject Object)
    {
        HelperClass.GetInstance.CommonButtonTapSound();
        // The label must parse as an integer; n % 26 + 1 steps it through 1 to 26 and wraps, e.g.
        // 25 becomes 26 and 26 becomes 1.
        Object.GetComponentInChildren<Text>().text = string.Empty + (int.Parse(Object.GetComponentInChildren<Text>().text) % 26 +1);
        checkComplete = 0;
        for (int i = 0; i < 26; i++)
        {
            if (GameObject.Find("S17_Button" + (i + 1)).GetComponentInChildren<Text>().text == string.Empty + (i + 1))
            {
                checkComplete++;
            }
        }

        if(checkComplete == 26)
        {
            for (int i = 0; i < 26; i++)
            {
                GameObject.Find("S17_Button" + (i + 1)).GetComponent<Button>().interactable = false;
            }
            StartCoroutine(LevelComplete());
        }

    }
   
    IEnumerator LevelComplete()
    {
        Debug.Log("Level Complete");
        EventValneren.Touch.TouchDisable();
        yield return new WaitForSeconds(1);
        EventValneren.Touch.TouchEnable();
        LevelCompleteCallScript.GetInstance.LevelCompleteFun();
    }
}
