/*
 * Runs a two-piece swipe puzzle. Update hit-tests the pointer against the scene objects S13_Obj1
 * and S13_Obj2 and remembers which piece was pressed and where. On release it moves that piece by
 * a fixed step if the drag went far enough in the piece's own direction: left for the first, up
 * for the second. Each piece finishes after four counted moves, and CheckCompleteFun starts
 * LevelComplete once both have finished. Touch is turned off while each move tween plays and
 * during the final one-second wait.
 */
using DG.Tweening;
using EventValneren;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SmallGame_13 : MonoBehaviour
{
    /// <summary>
    /// World-space pointer points at press and release; only their x or y difference is compared.
    /// </summary>
    [HideInInspector] Vector3 StartPos, endPos;
    /// <summary>
    /// Index of the pressed piece, 0 or 1, or -1 when none is held; a new press is taken only at
    /// -1.
    /// </summary>
    [HideInInspector] int SelectedObjVar;

    /// <summary>
    /// Counted moves for S13_Obj1 and S13_Obj2; each stops at four.
    /// </summary>
    int MovewCount, MovewCount1;
    /// <summary>
    /// Number of finished pieces; reaching 2 starts the level-complete routine.
    /// </summary>
    int CheckComplete;


    void Start()
    {
        
        SelectedObjVar = -1;
        CheckComplete = MovewCount = MovewCount1 = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (!EventValneren.Touch.TouchIsWorking()) { return; }

        Vector2 WorldPose = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // A zero-direction ray returns the collider lying under the point itself.
        RaycastHit2D Hit = Physics2D.Raycast(WorldPose, Vector2.zero);

        if (Input.GetMouseButtonDown(0))
        {
            if (Hit.collider != null)
            {
                for (int i = 0; i < 2; i++)
                {
                    if (Hit.collider.gameObject.name == "S13_Obj" + (i + 1) && SelectedObjVar == -1)
                    {
                        SelectedObjVar = i;
                        StartPos = WorldPose;
                        // The pressed piece's collider stays off until its move is counted, and
                        // stays off for good after the fourth move.
                        Hit.collider.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                        return;
                    }
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (SelectedObjVar == 0)
            {
                endPos = WorldPose;
                // Only a drag of more than one world unit to the left counts. With a press at x =
                // 2, a release at x = 0.5 moves the piece, while a release at 1.5 does nothing and
                // keeps the selection and StartPos.
                if (endPos.x < StartPos.x - 1f)
                {
                    // Input stays blocked until the one-second move tween finishes.
                    EventValneren.Touch.TouchDisable();
                    DG.Tweening.Sequence mySequence = DOTween.Sequence();
                    mySequence.Append(GameObject.Find("S13_Obj" + (SelectedObjVar + 1)).transform.DOLocalMove(GameObject.Find("S13_Obj" + (SelectedObjVar + 1)).GetComponent<RectTransform>().transform.localPosition - new Vector3(70f, 0f,0f), 1)).OnComplete(() =>
                    {
                        EventValneren.Touch.TouchEnable();
                    });
                    MovewCount++;
                    // By the fourth move the piece has gone 280 local units left (4 × 70).
                    if (MovewCount == 4)
                    {
                        CheckComplete++;
                        GameObject.Find("S13_Obj1").GetComponent<BoxCollider2D>().enabled = false;
                    }
                    else
                    {
                        GameObject.Find("S13_Obj" + (SelectedObjVar + 1)).GetComponent<BoxCollider2D>().enabled = true;
                    }
                    CheckCompleteFun();

                }
            }
            else if (SelectedObjVar == 1)
            {
                endPos = WorldPose;
                // Only an upward drag of more than one world unit counts; four moves lift the
                // second piece 122.8 local units.
                if (endPos.y > StartPos.y + 1f)
                {
                    EventValneren.Touch.TouchDisable();
                    DG.Tweening.Sequence mySequence = DOTween.Sequence();
                    mySequence.Append(GameObject.Find("S13_Obj" + (SelectedObjVar + 1)).transform.DOLocalMove(GameObject.Find("S13_Obj" + (SelectedObjVar + 1)).GetComponent<RectTransform>().transform.localPosition + new Vector3(0f, 30.7f, 0f), 1)).OnComplete(() =>
                    {
                        EventValneren.Touch.TouchEnable();
                    });
                    MovewCount1++;
                    if (MovewCount1 == 4)
                    {
                        CheckComplete++;
                        GameObject.Find("S13_Obj2").GetComponent<BoxCollider2D>().enabled = false;
                    }
                    else
                    {
                        GameObject.Find("S13_Obj" + (SelectedObjVar + 1)).GetComponent<BoxCollider2D>().enabled = true;
                    }
                    Debug.Log("Then : " + SelectedObjVar);
                    CheckCompleteFun();
                }
            }
        }
    }

    IEnumerator LevelComplete()
    {
        // Raises the count past 2, so it no longer matches the completion test.
        CheckComplete++;
        Debug.Log("Level Complete");
        EventValneren.Touch.TouchDisable();
        yield return new WaitForSeconds(1f);
        EventValneren.Touch.TouchEnable();
        LevelCompleteCallScript.GetInstance.LevelCompleteFun();
    }

    void CheckCompleteFun()
    {
        // Clearing the selection here lets the next press pick either piece whose collider is
        // still on.
        SelectedObjVar = -1;
        if (CheckComplete == 2)
        {
            StartCoroutine(LevelComplete());
        }
    }
}
