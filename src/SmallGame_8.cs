/*
 * Runs a rotation puzzle of sixteen tiles, S8_Button1 to S8_Button16. Each click turns one tile 45
 * degrees clockwise, then rescans the tiles against two alternative target layouts, counting
 * matches in CheckComplete (seven tiles) and CheckComplete1 (eleven tiles). Either layout fully
 * matched disables all tiles and starts LevelComplete, which hands off after a one-second delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using EventValneren;
using Touch = EventValneren.Touch;
using UnityEngine.UI;

public class SmallGame_8 : MonoBehaviour
{
    int CheckComplete;
    int CheckComplete1;

    private void OnEnable()
    {
        CheckComplete = 0;
        // Listeners are replaced on each enable.
        for (int i = 0; i < 16; i++)
        {
            // Copy of the counter so each listener keeps its own index.
            int I = i;
            GameObject ob = GameObject.Find("S8_Button" + (i + 1));
            ob.GetComponent<Button>().onClick.RemoveAllListeners();
            ob.GetComponent<Button>().onClick.AddListener(() => OnButtonClick(ob, I));
        }
    }

    public void OnButtonClick(GameObject Object, int var)
    {
        // Both counts are rebuilt from scratch on every click.
        CheckComplete = CheckComplete1 = 0;
        HelperClass.GetInstance.ButtonRotateSound();
        // Rotating by -45: from 0, eulerAngles.z reads 315, and after two, four and six clicks
        // about 270, 180 and 90; eight clicks return to 0. The ±10 degree windows absorb float
        // drift.
        Object.GetComponent<RectTransform>().Rotate(new Vector3(0, 0, -45));
        // First layout, zero-based indices: tiles 2, 5 and 8 near 180 and tiles 3, 6, 9 and 12
        // near 0, seven in all.
        for (int i = 0; i < 16; i++)
        {
            // eulerAngles.z is never negative, so upright is a window on either side of 0: below 10
            // or above 350.
            if ((i == 2 || i == 5 || i == 8) && GameObject.Find("S8_Button" + (i + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z < 190 && GameObject.Find("S8_Button" + (i + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z > 170 || (i == 3 || i == 6 || i == 9 || i == 12) && (GameObject.Find("S8_Button" + (i + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z < 10 || GameObject.Find("S8_Button" + (i + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z > 350))
            {
                CheckComplete += 1;
            }
            // Second layout: tiles 3, 11, 12 and 14 near 0, tiles 2, 8 and 10 near 180, tiles 6
            // and 13 near 270, tiles 7 and 9 near 90, eleven in all.
            if ((((i == 3 || i == 11 || i == 12 || i == 14) && (GameObject.Find("S8_Button" + (i + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z < 10 || GameObject.Find("S8_Button" + (i + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z > 350))) || (((i == 2 || i == 8 || i == 10) && GameObject.Find("S8_Button" + (i + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z < 190 && GameObject.Find("S8_Button" + (i + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z > 170)) || (((i == 6 || i == 13) && GameObject.Find("S8_Button" + (i + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z < 280 && GameObject.Find("S8_Button" + (i + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z > 260)) || (((i == 7 || i == 9) && GameObject.Find("S8_Button" + (i + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z < 100 && GameObject.Find("S8_Button" + (i + 1)).GetComponent<RectTransform>().transform.rotation.eulerAngles.z > 80)))
            {
                CheckComplete1 += 1;
            }
        }
        // Tiles outside a layout's list are ignored by it, so any angle is accepted for them.
        if (CheckComplete == 7 || CheckComplete1 == 11)
        {
            for (int i = 0; i < 16; i++)
            {
                GameObject.Find("S8_Button" + (i + 1)).GetComponent<Button>().interactable = false;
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
