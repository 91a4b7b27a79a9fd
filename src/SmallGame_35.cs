/*
 * Runs a find-the-diamond round over nine boxes. OnEnable places the diamond at one box's
 * position. Update lets the player open up to two boxes, each with a grow-and-vanish tween.
 * Opening the box at that position enables the diamond's collider so it can be tapped, which
 * starts the win animation and LevelComplete. Two misses show a retry message, and RestartGame
 * rebuilds the round after a second.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using EventValneren;


public class SmallGame_35 : MonoBehaviour {

    /// <summary>
    /// isTouch is -1 when a tap is allowed and holds a non-negative value while a tween is running.
    /// TempVar picks the diamond's box. checkCount counts boxes opened this round, at most two.
    /// </summary>
    int isTouch,TempVar,checkCount;

    GameObject[] Box = new GameObject[9];

	// Use this for initialization
	void OnEnable () {
        TempVar = checkCount = 0;
        isTouch = -1;

        for (int i = 0; i < 9; i++)
        {
            Box[i] = GameObject.Find("S35_Box" + (i + 1));
        }

        // Random.Range with ints excludes the maximum, so TempVar is 0..7 and the diamond goes to
        // Box[1]..Box[8]. For example, TempVar 3 puts it at S35_Box5.
        TempVar = Random.Range(0, 8);
        GameObject.Find("S35_Diamond").GetComponent<RectTransform>().transform.localPosition = Box[TempVar + 1].GetComponent<RectTransform>().transform.localPosition;

	}

    // Update is called once per frame
    void Update()
    {
        Vector2 worldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        RaycastHit2D Hit = Physics2D.Raycast(worldPoint, Vector2.zero);

        if (Input.GetMouseButtonDown(0))
        {
            if (Hit.collider != null)
            {
                if (Hit.collider.gameObject.name == "S35_Diamond")
                {
                    // Setting isTouch to 0 blocks further taps for the rest of the round, because
                    // nothing returns it to -1 after the diamond is taken.
                    if (isTouch == -1)
                    {
                        isTouch = 0;
                        HelperClass.GetInstance.CorrectButtonSound();

                        DOTween.Sequence()
                           .Append(
                           Hit.collider.gameObject.transform.DOScale(Hit.collider.gameObject.transform.localScale + new Vector3(1f, 1f, 1f), 0.7f)
                           )
                         .Append(
                          Hit.collider.gameObject.transform.DOShakeRotation(1f, 20f, 10, 20, false)
                            )
                          .Append(
                          Hit.collider.gameObject.transform.DOScale(new Vector3(0f, 0f, 0f), 0.3f)
                            ).OnComplete(() =>
                            {
                                // The coroutine runs on this component, so destroying the diamond
                                // right after does not stop it.
                                StartCoroutine(LevelComplete());
                                Destroy(Hit.collider.gameObject);
                            });
                    }
                }
                else
                {
                    for (int i = 0; i < 9; i++)
                    {
                        if (Hit.collider.gameObject.name == "S35_Box" + (i + 1))
                        {
                            // The isTouch guard keeps a second box from opening while the first
                            // one's tween is still playing.
                            if (isTouch == -1 && checkCount < 2)
                            {
                                HelperClass.GetInstance.CommonButtonTapSound();
                                isTouch = i;
                                checkCount++;

                                // Box index i matches the diamond's slot only when i equals
                                // TempVar + 1, the same index used to place it.
                                if (i == (TempVar + 1))
                                {
                                    GameObject.Find("S35_Diamond").GetComponent<BoxCollider2D>().enabled = true;
                                }

                                // The lambda captures this frame's Hit, so it still refers to the
                                // tapped box when the sequence finishes.
                                DOTween.Sequence()
                            .Append(
                            Hit.collider.gameObject.transform.DOScale(Hit.collider.gameObject.transform.localScale + new Vector3(1f, 1f, 1f), 0.7f)
                            )
                          .Append(
                           Hit.collider.gameObject.transform.DOScale(new Vector3(0f, 0f, 0f), 0.3f)
                             ).OnComplete(() =>
                             {
                                 Hit.collider.gameObject.SetActive(false);

                                 // The round is lost only after the second box, and only if the
                                 // diamond's collider is still off. Otherwise isTouch returns to
                                 // -1 and the next tap is accepted. After a loss isTouch stays set
                                 // until RestartGame re-runs OnEnable.
                                 if (checkCount == 2 && !GameObject.Find("S35_Diamond").GetComponent<BoxCollider2D>().isActiveAndEnabled)
                                 {
                                     GameObject.Find("S35_Title").GetComponent<Text>().text = "Please try Again.";
                                     StartCoroutine(RestartGame());
                                 }
                                 else
                                     isTouch = -1;

                             });
                            }

                        }
                    }
                }
            }
        }
    }

    IEnumerator RestartGame()
    {
        yield return new WaitForSeconds(1f);

        // Boxes are reactivated before OnEnable runs, because GameObject.Find only returns active
        // objects and OnEnable looks up all nine by name. Scale is reset because the tweens left
        // each opened box at zero.
        for (int i = 0; i < 9; i++)
        {
            Box[i].SetActive(true);
            Box[i].GetComponent<RectTransform>().transform.localScale = new Vector3(1f, 1f, 1f);
        }

        GameObject.Find("S35_Title").GetComponent<Text>().text = "Find the Diamond.";

        // A restart happens only while the diamond's collider is still disabled, so OnEnable does
        // not need to turn it off again.
        OnEnable();
    }


    IEnumerator LevelComplete()
    {
        Debug.Log("Level Complete");
        EventValneren.Touch.TouchDisable();
        yield return new WaitForSeconds(1f);
        EventValneren.Touch.TouchEnable();
        LevelCompleteCallScript.GetInstance.LevelCompleteFun();
    }
}
