/*
 * Runs a connect-the-dots game over numbered buttons. The player drags a LineRenderer line from
 * button n to button n + 1. Update starts a line on press, stretches its end to the pointer while
 * held, and on release either fixes it on the next button or collapses it back. CheckComplete
 * counts finished links, and after seven it starts LevelComplete.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SmallGame_4 : MonoBehaviour {

    /// <summary>
    /// The button whose line is being drawn, or null between drags.
    /// </summary>
    GameObject Button;
    /// <summary>
    /// CheckComplete is the number of links made so far and names the only button that may start
    /// the next one. SelectedObject is that index during a drag, or -1.
    /// </summary>
    int CheckComplete, SelectedObject = -1;
    void OnEnable()
    {
        CheckComplete = 0;
        SelectedObject = -1;
    }
    // Update is called once per frame
    void Update()
    {
        Vector2 worldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        RaycastHit2D hit = Physics2D.Raycast(worldPoint, Vector2.zero);

        if (Input.GetMouseButtonDown(0))
        {
            
            if (hit.collider != null)
            {
                // Only the next button in order can start a drag. When CheckComplete is 2, only
                // S4_Button3 is accepted, and a press elsewhere leaves SelectedObject at -1, so
                // the drag is ignored.
                if (hit.collider.gameObject.name == "S4_Button" + (CheckComplete + 1))
                {
                    HelperClass.GetInstance.CommonButtonTapSound();

                    SelectedObject = CheckComplete;
                    
                    Button = hit.collider.gameObject;
                    // Both ends start at the button, giving a zero-length line until the pointer
                    // moves.
                    Button.GetComponent<LineRenderer>().SetPosition(0, Button.GetComponent<RectTransform>().transform.position);
                    Button.GetComponent<LineRenderer>().SetPosition(1, Button.GetComponent<RectTransform>().transform.position);
                }
            }
        }
        else if (Input.GetMouseButton(0))
        {
            if (SelectedObject != -1)
            {
                // worldPoint is a Vector2, so the line's end gets z 0.
                Button.GetComponent<LineRenderer>().SetPosition(1, worldPoint);
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if(SelectedObject != -1)
            {
                if (hit.collider != null)
                {
                    // The release must land on the next button: for a drag from S4_Button3
                    // (SelectedObject 2), that is S4_Button4.
                    if (hit.collider.gameObject.name == "S4_Button" + (SelectedObject + 2))
                    {
                        HelperClass.GetInstance.CorrectTapSound();

                        Button.GetComponent<LineRenderer>().SetPosition(1, hit.collider.gameObject.GetComponent<RectTransform>().transform.position);
                        // Turning off the start button's collider means raycasts no longer hit it
                        // once its link is made.
                        Button.GetComponent<CircleCollider2D>().enabled = false;

                        CheckComplete++;
                    }
                    else
                    {
                        // A release on any other button, or on nothing, collapses the line back to
                        // the start button so the attempt leaves no trace.
                        Button.GetComponent<LineRenderer>().SetPosition(0, Button.GetComponent<RectTransform>().transform.position);
                        Button.GetComponent<LineRenderer>().SetPosition(1, Button.GetComponent<RectTransform>().transform.position);
                    }
                }
                else
                {
                    Button.GetComponent<LineRenderer>().SetPosition(0, Button.GetComponent<RectTransform>().transform.position);
                    Button.GetComponent<LineRenderer>().SetPosition(1, Button.GetComponent<RectTransform>().transform.position);
                }

                SelectedObject = -1;
                Button = null;
            }
        }

        // Seven links join buttons 1 through 8. LevelComplete raises the count to 8 before its
        // first yield, so this test does not start it again.
        if (CheckComplete == 7)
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
