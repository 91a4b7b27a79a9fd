/*
 * Runs a placement puzzle of six body parts, each with a matching "_dmy" target object. Start
 * records the parts' starting local positions and GenerateRandom scatters the parts across them in
 * random order. A press picks up a part and switches on its own target's collider; releasing over
 * a target snaps the part there, pulses it, destroys the target and counts a placement, while
 * releasing over another part or empty space tweens it back. CheckLevelCompleteFun starts
 * LevelComplete once six placements are counted.
 */
using EventValneren;
using Touch = EventValneren.Touch;
using DG.Tweening;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


public class SmallGame_6 : MonoBehaviour
{

    int[] Num = new int[20];

    int checkComplete;
    /// <summary>
    /// Zero-based index of the part being dragged, or -1 when none is.
    /// </summary>
    int SelectedObj;
    /// <summary>
    /// Local position the dragged part had when picked up, used to send it back after a miss.
    /// </summary>
    Vector3 StartPosition;
    Vector3[] Position = new Vector3[6];

    void Start()
    {
        checkComplete = 0;
        SelectedObj = -1;
        for (int i = 0; i < 6; i++)
        {
            // Recorded before GenerateRandom moves the parts, so the slots are the starting
            // layout.
            Position[i] = GameObject.Find("S6_BodyPart" + (i + 1)).GetComponent<RectTransform>().transform.localPosition;
        }
        GenerateRandom(0, 5);

    }

    void Update()
    {


        // Touch is off during every tween and the completion delay, so input then is dropped.
        if (!Touch.TouchIsWorking())
        {
            return;
        }


        Vector2 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        RaycastHit2D Hit = Physics2D.Raycast(mousePosition, Vector2.zero);
        if (Input.GetMouseButtonDown(0))
        {
            if (Hit.collider != null)
            {
                for (int i = 0; i < 6; i++)
                {
                    if (Hit.collider.gameObject.name == "S6_BodyPart" + (i + 1) && SelectedObj == -1)
                    {
                        HelperClass.GetInstance.CommonButtonTapSound();
                        SelectedObj = i;
                        StartPosition = Hit.collider.gameObject.GetComponent<RectTransform>().transform.localPosition;
                        // The dragged part's collider is turned off so the release raycast sees
                        // what lies beneath it.
                        Hit.collider.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                        // Switching on this part's target collider lets the release raycast hit
                        // it.
                        GameObject.Find("S6_BodyPart" + (SelectedObj + 1) + "_dmy").GetComponent<BoxCollider2D>().enabled = true;
                    }
                }
            }
        }
        else if (Input.GetMouseButton(0))
        {
            if (SelectedObj != -1)
            {
                GameObject.Find("S6_BodyPart" + (SelectedObj + 1)).GetComponent<RectTransform>().transform.position = mousePosition;
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (SelectedObj != -1)
            {
                if (Hit.collider != null)
                {
                    for (int i = 0; i < 6; i++)
                    {
                        // Any of the six "_dmy" names counts here as a correct drop.
                        if (Hit.collider.gameObject.name == "S6_BodyPart" + (i + 1) + "_dmy")
                        {
                            Touch.TouchDisable();
                            HelperClass.GetInstance.CorrectButtonSound();
                            GameObject.Find("S6_BodyPart" + (SelectedObj + 1)).GetComponent<RectTransform>().transform.localPosition = Hit.collider.gameObject.GetComponent<RectTransform>().transform.localPosition;
                            // Pulse: grows by 0.2 on x and y over 0.2 s, then settles at unit
                            // scale over another 0.2 s.
                            DOTween.Sequence()
                            .Append(GameObject.Find("S6_BodyPart" + (SelectedObj + 1)).transform.DOScale(GameObject.Find("S6_BodyPart" + (SelectedObj + 1)).transform.localScale + new Vector3(0.2f, 0.2f, 0), 0.2f))
                            .Append(GameObject.Find("S6_BodyPart" + (SelectedObj + 1)).transform.DOScale(new Vector3(1, 1, 1), 0.2f))
                            .OnComplete(() =>
                            {
                                // Hit is this frame's local, so the closure destroys the very
                                // target dropped on, removing it from later raycasts. The part's
                                // own collider is never turned back on, so a placed part cannot be
                                // picked up again.
                                Destroy(Hit.collider.gameObject);
                                checkComplete += 1;
                                CheckLevelCompleteFun();
                                SelectedObj = -1;
                                Touch.TouchEnable();
                            });

                        }
                        else if (Hit.collider.gameObject.name == "S6_BodyPart" + (i + 1))
                        {
                            HelperClass.GetInstance.SwipeSound();
                            Touch.TouchDisable();
                            DOTween.Sequence().Append(GameObject.Find("S6_BodyPart" + (SelectedObj + 1)).GetComponent<RectTransform>().transform.DOLocalMove(StartPosition, 0.5f)).OnComplete(() =>
                            {
                                // Restores the collider state from before the press: the part can
                                // be grabbed again and its target is off.
                                GameObject.Find("S6_BodyPart" + (SelectedObj + 1)).GetComponent<BoxCollider2D>().enabled = true;
                                GameObject.Find("S6_BodyPart" + (SelectedObj + 1) + "_dmy").GetComponent<BoxCollider2D>().enabled = false;
                                SelectedObj = -1;
                                Touch.TouchEnable();
                            });
                        }
                    }
                }
                else
                {
                    // Released over nothing: the same return, without the swipe sound.
                    Touch.TouchDisable();
                    DOTween.Sequence().Append(GameObject.Find("S6_BodyPart" + (SelectedObj + 1)).GetComponent<RectTransform>().transform.DOLocalMove(StartPosition, 0.5f)).OnComplete(() =>
                    {
                        GameObject.Find("S6_BodyPart" + (SelectedObj + 1)).GetComponent<BoxCollider2D>().enabled = true;
                        GameObject.Find("S6_BodyPart" + (SelectedObj + 1) + "_dmy").GetComponent<BoxCollider2D>().enabled = false;
                        SelectedObj = -1;
                        Touch.TouchEnable();
                    });
                }
            }
        }
    }

    void CheckLevelCompleteFun()
    {
        Debug.Log(checkComplete);
        // Six successful placements complete the level. Nothing disables the parts here.
        if (checkComplete == 6)
        {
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
        for (int i = 0; i < High + 1; i++)

        {

            bool isNewNumber = false;

            do

            {

                isNewNumber = true;

                // Rejection sampling: redraws from 0 to High until the value is new, so Num
                // becomes a permutation of the six slots.
                Num[i] = Random.Range(0, High + 1);

                for (int j = 0; isNewNumber && j < i; j++)

                {

                    if (Num[i] == Num[j])

                        isNewNumber = false;

                }

            }

            while (!isNewNumber);

            // No groups here; each part takes slot Num[i]. Example: Num[2] = 0 moves S6_BodyPart3
            // to where S6_BodyPart1 started.
            GameObject.Find("S6_BodyPart" + (i + 1)).GetComponent<RectTransform>().transform.localPosition = Position[Num[i]];
        }

    }

}
