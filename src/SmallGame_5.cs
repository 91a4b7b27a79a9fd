/*
 * Runs a sorting puzzle of nine draggable buttons spread over three group objects, S5_G1 to S5_G3.
 * Start records each button's starting local position as one of nine slots, then GenerateRandom
 * deals the buttons into a random permutation of those slots, three per group. Update turns a
 * press, drag and release into a swap: the dragged button and the one it lands on trade parents
 * and places, and the displaced one tweens into the vacated slot. After each swap
 * CheckLevelCompleteFun tests whether buttons 1–3 and 4–6 each share a group, and if so
 * LevelComplete hands off after a one-second pause.
 */
using EventValneren;
using Touch = EventValneren.Touch;
using DG.Tweening;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


public class SmallGame_5 : MonoBehaviour
{

    /// <summary>
    /// Slot index drawn for each button by GenerateRandom; only the first nine entries are filled.
    /// </summary>
    int[] Num = new int[20];

    int checkComplete;
    /// <summary>
    /// Zero-based index of the button being dragged, or -1 when none is; a press only picks up a
    /// button while it is -1.
    /// </summary>
    int SelectedObj;
    /// <summary>
    /// Local position the dragged button had when picked up; whichever button ends up in that slot
    /// is tweened to it.
    /// </summary>
    Vector3 StartPosition;
    Vector3[] Position = new Vector3[9];

    void Start()
    {
        checkComplete = 0;
        SelectedObj = -1;
        for (int i = 0; i < 9; i++)
        {
            // Must run before GenerateRandom moves anything, since the slots are the buttons'
            // starting layout, indexed by button number minus one.
            Position[i] = GameObject.Find("S5_Button" + (i + 1)).GetComponent<RectTransform>().transform.localPosition;
        }
        GenerateRandom(0, 8);

    }

    void Update()
    {


        // Touch is switched off during every tween and the completion delay, so input during those
        // is dropped.
        if (!Touch.TouchIsWorking())
        {
            return;
        }


        Vector2 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // A zero-length ray returns the collider under the pointer, or none.
        RaycastHit2D hit = Physics2D.Raycast(mousePosition, Vector2.zero);
        if (Input.GetMouseButtonDown(0))
        {
            if (hit.collider != null)
            {
                for (int i = 0; i < 9; i++)
                {
                    if (hit.collider.gameObject.name == "S5_Button" + (i + 1) && SelectedObj == -1)
                    {
                        HelperClass.GetInstance.CommonButtonTapSound();
                        SelectedObj = i;
                        StartPosition = hit.collider.gameObject.GetComponent<RectTransform>().transform.localPosition;
                        // The dragged button's collider is turned off so the release raycast finds
                        // the button beneath it rather than the dragged one.
                        hit.collider.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    }
                }
            }
        }
        else if (Input.GetMouseButton(0))
        {
            if (SelectedObj != -1)
            {
                // World position is set, so the button follows the pointer whichever group it
                // belongs to.
                GameObject.Find("S5_Button" + (SelectedObj + 1)).GetComponent<RectTransform>().transform.position = mousePosition;
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (SelectedObj != -1)
            {
                if (hit.collider != null)
                {
                    for (int i = 0; i < 9; i++)
                    {
                        if (hit.collider.gameObject.name == "S5_Button" + (i + 1))
                        {
                            HelperClass.GetInstance.SwipeSound();
                            Touch.TouchDisable();
                            // Temp keeps the dragged button's old group before it is reparented.
                            GameObject Temp = GameObject.Find("S5_Button" + (SelectedObj + 1)).transform.parent.gameObject;
                            GameObject.Find("S5_Button" + (SelectedObj + 1)).transform.SetParent(hit.collider.gameObject.transform.parent, false);
                            hit.collider.gameObject.transform.SetParent(Temp.transform, false);
                            // SetParent with worldPositionStays false keeps local positions, so
                            // the target's localPosition read here is still its old slot in its
                            // old group.
                            GameObject.Find("S5_Button" + (SelectedObj + 1)).GetComponent<RectTransform>().transform.localPosition = hit.collider.gameObject.GetComponent<RectTransform>().transform.localPosition;
                            GameObject.Find("S5_Button" + (SelectedObj + 1)).GetComponent<BoxCollider2D>().enabled = true;
                            // Touch stays off until the displaced button finishes its half-second
                            // move, and only then is the layout checked.
                            DOTween.Sequence().Append(hit.collider.gameObject.GetComponent<RectTransform>().transform.DOLocalMove(StartPosition, 0.5f)).OnComplete(() =>
                            {
                                SelectedObj = -1;
                                Touch.TouchEnable();
                                CheckLevelCompleteFun();
                            });
                        }
                    }
                }
                else
                {
                    // Released over nothing: the button tweens back to its slot.
                    HelperClass.GetInstance.SwipeSound();
                    Touch.TouchDisable();
                    DOTween.Sequence().Append(GameObject.Find("S5_Button" + (SelectedObj + 1)).GetComponent<RectTransform>().transform.DOLocalMove(StartPosition, 0.5f)).OnComplete(() =>
                    {
                        // The collider is restored only after the return, so the button cannot be
                        // grabbed mid-tween.
                        GameObject.Find("S5_Button" + (SelectedObj + 1)).GetComponent<BoxCollider2D>().enabled = true;
                        SelectedObj = -1;
                        Touch.TouchEnable();
                    });
                }
            }
        }
    }

    void CheckLevelCompleteFun()
    {
        checkComplete = 0;
        if ((GameObject.Find("S5_Button1").transform.parent).name == (GameObject.Find("S5_Button2").transform.parent).name && (GameObject.Find("S5_Button1").transform.parent).name == (GameObject.Find("S5_Button3").transform.parent).name)
        {
            checkComplete += 1;
        }
        if ((GameObject.Find("S5_Button4").transform.parent).name == (GameObject.Find("S5_Button5").transform.parent).name && (GameObject.Find("S5_Button4").transform.parent).name == (GameObject.Find("S5_Button6").transform.parent).name)
        {
            checkComplete += 1;
        }

        // Swaps only exchange parents, so each group keeps the three buttons it was dealt; once
        // 1–3 and 4–6 each share a group, 7–9 must fill the third.
        if (checkComplete == 2)
        {
            for (int i = 0; i < 9; i++)
            {
                // Locks every button before the delayed completion call; LevelComplete turns touch
                // off, so no further drags reach the layout.
                GameObject.Find("S5_Button" + (i + 1)).GetComponent<Button>().interactable = false;
            }
            StartCoroutine(LevelComplete());
        }
    }

    IEnumerator LevelComplete()
    {
        Debug.Log("Level Complete");
        Touch.TouchDisable();
        yield return new WaitForSeconds(1);
        Touch.TouchEnable();
        LevelCompleteCallScript.GetInstance.LevelCompleteFun();
    }

    void GenerateRandom(int Low, int High)
    {
        // Rejection sampling: each index redraws from 0 to High until the value differs from all
        // earlier draws, so Num[0..High] ends as a permutation. Example: draws 4, then 4 again
        // (rejected), then 7.
        for (int i = 0; i < High + 1; i++)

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
            // Slots 0–2 go to S5_G1, 3–5 to S5_G2 and 6–8 to S5_G3. Example: Num[0] = 4 puts
            // S5_Button1 in S5_G2 at the slot recorded from S5_Button5.
            if (Num[i] < 3)
            {
                GameObject.Find("S5_Button" + (i + 1)).transform.SetParent(GameObject.Find("S5_G1").transform, false);
            }
            else if (Num[i] >= 3 && Num[i] < 6)
            {
                GameObject.Find("S5_Button" + (i + 1)).transform.SetParent(GameObject.Find("S5_G2").transform, false);
            }
            else
            {
                GameObject.Find("S5_Button" + (i + 1)).transform.SetParent(GameObject.Find("S5_G3").transform, false);
            }
            GameObject.Find("S5_Button" + (i + 1)).GetComponent<RectTransform>().transform.localPosition = Position[Num[i]];
        }

    }

}
