/*
 * Runs a four-row sorting puzzle. In every row, buttons 1 to 3 must end up left of button 7 and
 * buttons 4 to 6 right of it. OnEnable caches the 28 start positions, shuffles each row among its
 * own seven slots, and binds each button with its row and column. A click swaps the clicked button
 * with its row's button 7, and then every row is rescored from current x positions. When all 24
 * conditions hold, the buttons are disabled and LevelComplete runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SmallGame_32 : MonoBehaviour
{
    /// <summary>
    /// Buttons on the correct side of their row's button 7, recounted after each click.
    /// </summary>
    int checkComplete;

    private void OnEnable()
    {
        checkComplete = 0;
        for (int i = 0; i < 4; i++)
        {
            for (int j = 0; j < 7; j++)
            {
                Position[i, j] = GameObject.Find("S32_Button" + (i + 1) + "_" + (j + 1)).GetComponent<RectTransform>().transform.localPosition;
            }

        }
        for (int i = 0; i < 4; i++)
        {
            // A new permutation for every row; Num is reused, so only its first seven entries
            // matter.
            GenerateRandom(0, 6);
            for (int j = 0; j < 7; j++)
            {
                // Button (i, j) moves to slot Num[j] of its own row, so buttons never change rows.
                GameObject.Find("S32_Button" + (i + 1) + "_" + (j + 1)).GetComponent<RectTransform>().transform.localPosition = Position[i, Num[j]];
                GameObject Object = GameObject.Find("S32_Button" + (i + 1) + "_" + (j + 1));
                // Per-iteration copies, so each listener keeps its own row and column; varJ is
                // passed but not read.
                int varI = i;
                int varJ = j;
                Object.GetComponent<Button>().onClick.RemoveAllListeners();
                Object.GetComponent<Button>().onClick.AddListener(()=>OnButtonClick(Object, varI, varJ ));
            }

        }
    }
    int[] Num = new int[20];
    Vector3[,] Position = new Vector3[4, 7];
    Vector3 TempPosition;
    public void OnButtonClick(GameObject Object, int varI, int varJ)
    {
        HelperClass.GetInstance.CommonButtonTapSound();
        // Swaps positions with the row's button 7 through TempPosition; clicking button 7 swaps it
        // with itself and changes nothing.
        TempPosition = GameObject.Find("S32_Button" + (varI + 1) + "_" + (7)).GetComponent<RectTransform>().transform.localPosition;
        GameObject.Find("S32_Button" + (varI + 1) + "_" + (7)).GetComponent<RectTransform>().transform.localPosition = Object.GetComponent<RectTransform>().transform.localPosition;
        Object.GetComponent<RectTransform>().transform.localPosition = TempPosition;
        // The count restarts at zero each click, so a swap that undoes an earlier one lowers the
        // score.
        checkComplete = 0;
        for (int i = 0; i < 4; i++)
        {
            for (int j = 0; j < 7; j++)
            {
                if (j < 3)
                {
                    if (GameObject.Find("S32_Button" + (i + 1) + "_" + (j + 1)).GetComponent<RectTransform>().transform.localPosition.x < GameObject.Find("S32_Button" + (i + 1) + "_" + (7)).GetComponent<RectTransform>().transform.localPosition.x)
                    {
                        checkComplete++;
                    }
                }

                // Button 7 falls here too, but x > x is false, so it adds nothing; a row gives at
                // most 6, and four rows give 24.
                if (j >= 3)
                {
                    if (GameObject.Find("S32_Button" + (i + 1) + "_" + (j + 1)).GetComponent<RectTransform>().transform.localPosition.x > GameObject.Find("S32_Button" + (i + 1) + "_" + (7)).GetComponent<RectTransform>().transform.localPosition.x)
                    {
                        checkComplete++;
                    }
                }
            }

        }
        // For a row laid out 2,1,3,7,5,4,6 from left to right, all six tests pass, whatever the
        // order within each side.
        if (checkComplete == 24)
        {
            //DeacticateButtons
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 7; j++)
                {
                    // Disabling the Button components stops any further swaps.
                    GameObject.Find("S32_Button" + (i + 1) + "_" + (j + 1)).GetComponent<Button>().enabled = false;
                }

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

    void GenerateRandom(int Low, int High)
    {
        for (int i = 0; i < High + 1; ++i)
        {
            bool isNewNumber = false;
            do
            {
                isNewNumber = true;
                Num[i] = Random.Range(0, High + 1);

                for (int j = 0; isNewNumber && j < i; j++)
                {
                    if (Num[i] == Num[j])
                        isNewNumber = false;
                }
            }

            while (!isNewNumber);
        }
    }
}
