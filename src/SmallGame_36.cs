/*
 * Runs a swipe puzzle with seven up-buttons and seven down-buttons. Each button steps 32.7 units
 * in its direction per valid swipe, until it has moved six times. A press records the button and
 * start point. The release compares vertical travel, tweens the button and, when the tween ends,
 * updates its counter and calls CheckCompleteFun. The shared touch lock is held during each tween,
 * and Update ignores input while it is off. When all fourteen counters read six, LevelComplete
 * runs.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using EventValneren;

public class SmallGame_36 : MonoBehaviour {

    Vector2 StartPos, endPos;
    /// <summary>
    /// SelectedObjVar holds the index of the up-button being swiped and SelectedObjVar1 the
    /// down-button, each -1 when unused. CheckComplete is recounted from scratch by
    /// CheckCompleteFun.
    /// </summary>
    int SelectedObjVar,SelectedObjVar1,CheckComplete;
    /// <summary>
    /// Per-column move counts, indexed 0..6 for buttons named 1..7. A count of 6 means that button
    /// has finished moving.
    /// </summary>
    int[] MovewUpCount = new int[7];
    int[] MovewDownCount = new int[7];
	// Use this for initialization
	void Start () {
        SelectedObjVar = SelectedObjVar1 = -1;
        CheckComplete = 0;

        for (int i = 0; i < 7; i++)
        {
            MovewUpCount[i] = 0;
            MovewDownCount[i] = 0;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // While the touch lock is off, no press is read. This keeps the selection fields unchanged
        // until a running tween's OnComplete has read and cleared them.
        if (!EventValneren.Touch.TouchIsWorking())
        {
            return;
        }

        Vector2 worldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        RaycastHit2D hit = Physics2D.Raycast(worldPoint, Vector2.zero);

        if (Input.GetMouseButtonDown(0))
        {
            if (hit.collider != null)
            {
                for (int i = 0; i < 7; i++)
                {
                    if (hit.collider.gameObject.name == "S36_ButtonUp" + (i + 1))
                    {
                        if (SelectedObjVar == -1)
                        {
                            // A button that has already moved six times cannot be selected again.
                            // For example, an up-button that has moved 6 × 32.7 = 196.2 units
                            // stays where it is.
                            if(MovewUpCount[i] != 6)
                            {
                                SelectedObjVar = i;
                                StartPos = worldPoint;
                                // Bar names are unique, so the search stops at the first match.
                                return;
                            }
                        }
                    }

                    if (hit.collider.gameObject.name == "S36_ButtonDown" + (i + 1))
                    {
                        if (SelectedObjVar1 == -1)
                        {
                            if (MovewDownCount[i] != 6)
                            {
                                SelectedObjVar1 = i;
                                StartPos = worldPoint;
                                return;
                            }
                        }
                    }
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if(SelectedObjVar != -1)
            {
                // The lock is taken before deciding on the swipe, and both branches release it:
                // after the tween, or at once for a short swipe.
                EventValneren.Touch.TouchDisable();
                endPos = worldPoint;

                // The swipe must rise more than one world unit. A press at y 0.2 released at y 1.5
                // (1.3 higher) moves the button, while a release at y 1.1 only clears the
                // selection.
                if (endPos.y > StartPos.y + 1f)
                {
                    HelperClass.GetInstance.SwipeSound();
                    DOTween.Sequence()
                    .Append(
                    GameObject.Find("S36_ButtonUp" + (SelectedObjVar + 1)).transform.DOLocalMove(GameObject.Find("S36_ButtonUp" + (SelectedObjVar + 1)).GetComponent<RectTransform>().transform.localPosition + new Vector3(0, 32.7f, 0), 0.5f, false)
                    ).OnComplete(() =>
                    {
                        // SelectedObjVar is read here, after the half-second tween. That is safe
                        // because the touch lock stopped any new press from changing it.
                        MovewUpCount[SelectedObjVar]++;
                        CheckCompleteFun();
                        EventValneren.Touch.TouchEnable();
                        SelectedObjVar = -1;
                    });
                }
                else
                {
                    EventValneren.Touch.TouchEnable();
                    SelectedObjVar = -1;
                }
            }
            else if(SelectedObjVar1 != -1)
            {
                EventValneren.Touch.TouchDisable();
                endPos = worldPoint;

                // Down-buttons mirror the up case: the release must be more than one unit below
                // the press, and the button moves 32.7 units down.
                if (endPos.y < StartPos.y - 1f)
                {
                    HelperClass.GetInstance.SwipeSound();
                    DOTween.Sequence()
                    .Append(
                    GameObject.Find("S36_ButtonDown" + (SelectedObjVar1 + 1)).transform.DOLocalMove(GameObject.Find("S36_ButtonDown" + (SelectedObjVar1 + 1)).GetComponent<RectTransform>().transform.localPosition - new Vector3(0, 32.7f, 0), 0.5f, false)
                    ).OnComplete(() =>
                    {
                        MovewDownCount[SelectedObjVar1]++;
                        CheckCompleteFun();
                        EventValneren.Touch.TouchEnable();
                        SelectedObjVar1 = -1;
                    });
                }
                else
                {
                    EventValneren.Touch.TouchEnable();
                    SelectedObjVar1 = -1;
                }
            }
        }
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

    void CheckCompleteFun() 
    {
        // Each call counts finished buttons afresh, one for each up or down counter at 6, so 14
        // means all seven columns are done both ways.
        CheckComplete = 0;
        for (int i = 0; i < 7; i++)
        {
            if(MovewUpCount[i] == 6)
            {
                CheckComplete++;
            }

            if (MovewDownCount[i] == 6)
            {
                CheckComplete++;
            }
        }

        if (CheckComplete == 14)
        {
            HelperClass.GetInstance.CorrectTapSound();
            StartCoroutine(LevelComplete());
        }
    }

}
