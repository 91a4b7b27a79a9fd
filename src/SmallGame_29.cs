/*
 * Runs a join-the-dots game in which the player drags a line from S29_Button n to S29_Button n+1,
 * in order. Update handles press, drag and release in turn. A press on the next start button
 * selects it, dragging moves the end of its LineRenderer, and a release on the following button
 * fixes the line and counts the link. CheckComplete is both the link count and the index of the
 * next start button, and LevelComplete runs after 13 links.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EventValneren;
using DG.Tweening;

public class SmallGame_29 : MonoBehaviour
{
    GameObject Button;
    int SelectedObject = -1;
    int CheckComplete;

    private void OnEnable()
    {
        CheckComplete = 0;
        SelectedObject = -1;
    }

    void Update()
    {
        Vector2 MousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        RaycastHit2D Hit = Physics2D.Raycast(MousePos, Vector2.zero);

        if (Input.GetMouseButtonDown(0))
        {
            if (Hit.collider != null)
            {
                // Only the next button in sequence can start a drag; e.g. with CheckComplete 2 the
                // press must hit S29_Button3.
                if (Hit.collider.gameObject.name == ("S29_Button" + (CheckComplete + 1)))
                {
                    SelectedObject = CheckComplete;
                    HelperClass.GetInstance.CommonButtonTapSound();               

                    Button = Hit.collider.gameObject;
                    // Both ends are set to the button so the line starts with zero length.
                    Button.GetComponent<LineRenderer>().SetPosition(0, Button.GetComponent<RectTransform>().transform.position);
                    Button.GetComponent<LineRenderer>().SetPosition(1, Button.GetComponent<RectTransform>().transform.position);
                }
            }                                                   
        }

        else if (Input.GetMouseButton(0))
        {
            // Runs only on frames after the press, because the press frame takes the first branch.
            // The line's end follows the cursor in world space.
            if(SelectedObject != -1)
            {
                Button.GetComponent<LineRenderer>().SetPosition(1, MousePos);
            }
        }

        else if (Input.GetMouseButtonUp(0))
        {
            if (SelectedObject != -1)
            {
                if (Hit.collider != null)
                {
                    // The drop counts only on the next button, e.g. S29_Button3 when S29_Button2
                    // was pressed.
                    if (Hit.collider.gameObject.name == ("S29_Button" + (SelectedObject + 2)))
                    {
                        HelperClass.GetInstance.CorrectButtonSound();
                        Button.GetComponent<LineRenderer>().SetPosition(1, Hit.collider.gameObject.GetComponent<RectTransform>().transform.position);
                        // The fixed line stays drawn, and the start button's collider is turned
                        // off so raycasts no longer hit it.
                        Button.GetComponent<CircleCollider2D>().enabled = false;
                        CheckComplete++;
                    }

                    else
                    {
                        // A miss collapses the line back onto its start button.
                        Button.GetComponent<LineRenderer>().SetPosition(0, Button.GetComponent<RectTransform>().transform.position);
                        Button.GetComponent<LineRenderer>().SetPosition(1, Button.GetComponent<RectTransform>().transform.position);
                    }
                }
                else
                {
                    Button.GetComponent<LineRenderer>().SetPosition(0, Button.GetComponent<RectTransform>().transform.position);
                    Button.GetComponent<LineRenderer>().SetPosition(1, Button.GetComponent<RectTransform>().transform.position);
                }
                // Clearing the selection ends the drag on every release, so the drag branch does
                // nothing until a new valid press.
                SelectedObject = -1;
                Button = null;
            }
        }

        // The 13th link ends on S29_Button14. LevelComplete raises CheckComplete to 14 before its
        // first yield, so this check starts it only once.
        if (CheckComplete == 13)
        {
            StartCoroutine(LevelComplete());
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
}
