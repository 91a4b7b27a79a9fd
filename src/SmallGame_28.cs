/*
 * Runs a one-tap level. A left click whose raycast hits the object named S28_Box plays a sound and
 * a two-second grow, shake and shrink sequence, then starts LevelComplete and destroys the box.
 * isTouch starts at -1 on each enable and is set to 0 on the first hit without being reset, so the
 * box reacts to one tap.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EventValneren;
using DG.Tweening;

public class SmallGame_28 : MonoBehaviour
{
    int isTouch;

    private void OnEnable()
    {
        isTouch = -1;
    }
    // Update is called once per frame
    void Update()
    {
        Vector2 rayPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        RaycastHit2D Hit = Physics2D.Raycast(rayPos, Vector2.zero);
        if (Input.GetMouseButtonDown(0))
        {
            if (Hit.collider != null)
            {
                if (Hit.collider.gameObject.name == ("S28_Box"))
                {
                    if(isTouch == -1)
                    {
                        // Set before the tween starts, so clicks during the animation are ignored.
                        isTouch = 0;
                        HelperClass.GetInstance.CorrectButtonSound();
                        Sequence MySequence = DOTween.Sequence();
                        // The completion coroutine runs on this component, not on the box, so
                        // destroying the box does not stop it.
                        MySequence.Append(Hit.collider.gameObject.transform.DOScale(Hit.collider.gameObject.transform.localScale + new Vector3(1f, 1f, 1f), 0.7f)).Append(Hit.collider.gameObject.transform.DOShakeRotation(1, 20, 10, 20, false)).Append(Hit.collider.gameObject.transform.DOScale(new Vector3(0, 0, 0), 0.3f)).OnComplete(() =>
                        {
                            StartCoroutine(LevelComplete());
                            Destroy(Hit.collider.gameObject);
                        });
                    }
                }
            }
        }

    }

    IEnumerator LevelComplete()
    {
        Debug.Log("Level Complete");

        // Touch input is off for one second before the level-complete callback runs.
        EventValneren.Touch.TouchDisable();
        yield return new WaitForSeconds(1f);
        EventValneren.Touch.TouchEnable();

        LevelCompleteCallScript.GetInstance.LevelCompleteFun();
    }
}
