/*
 * Runs a rotation puzzle of 16 tiles, each turned 45 degrees clockwise per click toward a target
 * angle chosen by its index modulo 4. OnButtonClick tracks tiles on target: it subtracts one
 * before the turn if the tile was on target, and adds one after the turn if it now is. Update
 * watches for all 16, then locks the buttons and starts LevelComplete.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class SmallGame_2 : MonoBehaviour {

	// Use this for initialization
	int CheckComplete;
	/// <summary>
	/// Listeners are replaced in OnEnable, so every enable leaves one listener per button. sendVar
	/// is a per-iteration copy, so each closure keeps its own index.
	/// </summary>
	void OnEnable () {
		CheckComplete = 0;
		for(int i =0 ; i < 16;i++)
		{
			int sendVar = i;
			GameObject ob = GameObject.Find("S2_Button" + (i + 1));
			ob.GetComponent<Button>().onClick.RemoveAllListeners();
			ob.GetComponent<Button>().onClick.AddListener(() => { OnButtonClick(ob, sendVar); });
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(CheckComplete == 16)
		{
			// Raising the count past 16 makes this branch run once, and the coroutine raises it
			// again.
			CheckComplete++;
			for(int i =0 ; i < 16;i++)
			{
				GameObject.Find("S2_Button"+(i+1)).GetComponent<Button>().interactable = false;
			}
			StartCoroutine(LevelComplete());
		}
	}

	public void OnButtonClick(GameObject Object , int var)
	{
        // Targets by var % 4 are 225, 135, 315 and 45 degrees. Each is accepted inside an open
        // window of one degree either side, so float error in eulerAngles still matches.
        if (var % 4 == 0)
        {
            if (GameObject.Find("S2_Button" + (var + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z < 226f)
            {
                if (GameObject.Find("S2_Button" + (var + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z > 224f)
                {
                    CheckComplete--;
                }
            }

        }
        if (var % 4 == 1)
        {
            if (GameObject.Find("S2_Button" + (var + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z < 136f)
            {
                if (GameObject.Find("S2_Button" + (var + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z > 134f)
                {
                    CheckComplete--;
                }
            }

        }

        if (var % 4 == 2)
        {
            if (GameObject.Find("S2_Button" + (var + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z < 316f)
            {
                if (GameObject.Find("S2_Button" + (var + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z > 314f)
                {
                    CheckComplete--;
                }
            }
        }
        if (var % 4 == 3)
        {
            if (GameObject.Find("S2_Button" + (var + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z < 46f)
            {
                if (GameObject.Find("S2_Button" + (var + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z > 44f)
                {
                    CheckComplete--;
                }
            }
        }
        HelperClass.GetInstance.ButtonRotateSound();
     // A -45 z step turns the tile clockwise, and eulerAngles reports 0 to 360. For example, tile
     // var 5 (target 135) at 180 lands on 135 and adds one; a further click takes that one away
     // and moves the tile to 90.
     Object.GetComponent<RectTransform>().transform.Rotate( new Vector3(0,0,-45));
     if (var % 4 == 0)
        {
            
            if (GameObject.Find("S2_Button" + (var + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z < 226f)
            {
                if (GameObject.Find("S2_Button" + (var + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z > 224f)
                {
                    CheckComplete++;
                }
            }
          
        }
        if (var % 4 == 1)
        {
            if (GameObject.Find("S2_Button" + (var + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z < 136f)
            {
                if (GameObject.Find("S2_Button" + (var + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z > 134f)
                {
                    CheckComplete++;
                }
            }

        }

        if (var % 4 == 2)
        {
            if (GameObject.Find("S2_Button" + (var + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z < 316f)
            {
                if (GameObject.Find("S2_Button" + (var + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z > 314f)
                {
                    CheckComplete++;
                }
            }
        }
        if (var % 4 == 3)
        {
            if (GameObject.Find("S2_Button" + (var + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z < 46f)
            {
                if (GameObject.Find("S2_Button" + (var + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z > 44f)
                {
                    CheckComplete++;
                }
            }
        }
       
    }

    IEnumerator LevelComplete()
    {
        CheckComplete++;
        Debug.Log("Level Complete");
        EventValneren.Touch.TouchDisable();
        yield return new WaitForSeconds(1);
        EventValneren.Touch.TouchEnable();
        LevelCompleteCallScript.GetInstance.LevelCompleteFun();
    }
}
