/*
 * Runs a find-the-odd-monkey game. OnEnable plants a different sprite on one randomly chosen
 * monkey, and Update raycasts each left click to decide whether the hit object is that monkey. A
 * right tap grows the monkey, removes it and starts LevelComplete. A wrong tap shakes the monkey,
 * and isTouch keeps taps from overlapping the animations.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EventValneren;
using DG.Tweening;

public class SmallGame_27 : MonoBehaviour
{
    int isTouch;
    int OddMonkey;

    private void OnEnable()
    {
        // -1 means no animation is running. Any other value blocks taps: until a wrong tap's shake
        // finishes, and for good once the odd monkey has been found.
        isTouch = -1;
        // Int Random.Range excludes the upper bound, so the pick is S27_Monkey3 to S27_Monkey41;
        // Monkey1 and Monkey2 are the sprite sources and are never chosen.
        OddMonkey = Random.Range(3, 42);
        // Order matters: Monkey1's sprite is copied out before Monkey1 is overwritten with
        // Monkey2's.
        GameObject.Find("S27_Monkey" + OddMonkey).GetComponent<UnityEngine.UI.Image>().sprite = GameObject.Find("S27_Monkey1").GetComponent<UnityEngine.UI.Image>().sprite;
        GameObject.Find("S27_Monkey1").GetComponent<UnityEngine.UI.Image>().sprite = GameObject.Find("S27_Monkey2").GetComponent<UnityEngine.UI.Image>().sprite;
    }

    // Update is called once per frame
    void Update()
    {
        // A zero-length 2D raycast reports the collider under the cursor point, if there is one.
        Vector2 rayPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        RaycastHit2D Hit = Physics2D.Raycast(rayPos, Vector2.zero);
        if (Input.GetMouseButtonDown(0))
        {
            if (Hit.collider != null)
            {
                if (Hit.collider.gameObject.name == ("S27_Monkey" + OddMonkey))
                {
                    if (isTouch == -1)
                    {
                        isTouch = 0;
                        // The higher sorting order draws the growing monkey over its neighbours.
                        Hit.collider.gameObject.GetComponent<Canvas>().sortingOrder = 5;
                        HelperClass.GetInstance.CorrectButtonSound();
                        Sequence MySequence = DOTween.Sequence();
                        // Grows by 1 on each axis over 0.7 s, then shrinks to zero over 0.3 s.
                        // isTouch is not reset afterwards, so later taps do nothing.
                        MySequence.Append(Hit.collider.gameObject.transform.DOScale(Hit.collider.gameObject.transform.localScale + new Vector3(1f, 1f, 1f), 0.7f)).Append(Hit.collider.gameObject.transform.DOScale(new Vector3(0, 0, 0), 0.3f)).OnComplete(() =>
                        {
                            StartCoroutine(LevelComplete());
                            Destroy(Hit.collider.gameObject);
                        });
                    }
                }
                else
                {
                    // Only colliders named S27_Monkey1..42 react. The one-second rotation shake
                    // ends by restoring -1.
                    for (int i = 0; i < 42; i++)
                    {
                        if (Hit.collider.gameObject.name == ("S27_Monkey" + (i + 1)))
                        {
                            if (isTouch == -1)
                            {
                                isTouch = i;
                                Sequence MySequence = DOTween.Sequence();
                                MySequence.Append(Hit.collider.gameObject.transform.DOShakeRotation(1, 20, 10, 20, false)).OnComplete(() =>
                                {
                                    isTouch = -1;
                                });
                            }
                        }

                    }
                }
            }
        }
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
