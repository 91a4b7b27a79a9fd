/*
 * Runs a line-matching puzzle over 101 random letters and three rows of answer items. Update
 * hit-tests the pointer every frame: a press records the letter or answer item in SelectedObject,
 * SelectedObjectJ and Button, holding stretches that object's LineRenderer to the pointer, and
 * release either pins the line to an accepted target or collapses it. Each accepted link raises
 * CheckComplete, and at three LevelComplete locks touch for a second and then hands off to
 * LevelCompleteCallScript.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;

public class SmallGame_16 : MonoBehaviour {

    // Use this for initialization
    int SelectedObject, SelectedObjectJ;
    int CheckComplete;
    GameObject Button;
    void Start () {
        CheckComplete = 0;
        SelectedObject = SelectedObjectJ = -1;
        for(int i = 0; i < 101;i++)
        {
            // Random.Range with int bounds excludes its maximum, so it gives 1 to 25 and the
            // character codes run from 66 to 90, uppercase B to Z.
            GameObject.Find("S16_R" + (i + 1)).GetComponent<Text>().text= ((char)(Random.Range(1,26) + 65)).ToString();
        }
	}
	
	// Update is called once per frame
	void Update () {
          Vector2 RayPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // A zero direction makes this a point test that returns the 2D collider under the pointer,
        // or a null collider over empty space.
        RaycastHit2D Hit = Physics2D.Raycast(RayPos, Vector2.zero);
        if (Input.GetMouseButtonDown(0))
        {
            if (Hit.collider != null)
            {

                for (int i = 0; i < 101; i++)
                {
                    if (Hit.collider.gameObject.name == "S16_R" + (i + 1))
                    {
                        SelectedObject = i;
                        Button = Hit.collider.gameObject;
                        Button.GetComponent<LineRenderer>().SetPosition(0, Button.GetComponent<RectTransform>().transform.position);
                        Button.GetComponent<LineRenderer>().SetPosition(1, Button.GetComponent<RectTransform>().transform.position);
                    }
                }
                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j < GameObject.Find("S16_Answer" + (i + 1)).transform.childCount; j++)
                    {
                        if (Hit.collider.gameObject.name == "S16_Ans" + (i + 1) + "_" + (j + 1))
                        {
                            // An answer item overwrites SelectedObject with its row, 0 to 2, and
                            // stores its column, e.g. S16_Ans2_1 gives row 1, column 0.
                            SelectedObject = i;
                            SelectedObjectJ = j;
                            Button = Hit.collider.gameObject;
                            Button.GetComponent<LineRenderer>().SetPosition(0, Button.GetComponent<RectTransform>().transform.position);
                            Button.GetComponent<LineRenderer>().SetPosition(1, Button.GetComponent<RectTransform>().transform.position);
                        }

                    }
                }

          

            }
        }
        else if (Input.GetMouseButton(0))
        {
            if (SelectedObject != -1)
            {
                // Only the far end follows the pointer; the near end stays on the pressed object.
                Button.GetComponent<LineRenderer>().SetPosition(1, RayPos);

            }
      
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (SelectedObject != -1)
            {
                if (Hit.collider != null)
                {
                    Debug.Log(SelectedObject);
                    // The only accepted links are from the first item of row 1 to answer 5, of row 2
                    // to answer 8 and of row 3 to answer 6. SelectedObject is the index from whichever
                    // loop matched last on press; a letter leaves SelectedObjectJ at -1.
                    if (SelectedObject == 0 && SelectedObjectJ == 0 && (Hit.collider.gameObject.name) == "S16_Ans" + (SelectedObject + 1) + "_5")
                    {
                        HelperClass.GetInstance.CorrectTapSound();
                        Button.GetComponent<LineRenderer>().SetPosition(1, Hit.collider.gameObject.GetComponent<RectTransform>().transform.position);
                        // Disabling the source's collider stops the linked item from being pressed
                        // and counted again.
                        Button.GetComponent<BoxCollider2D>().enabled = false;
                        CheckComplete++;
                    }
                    else if (SelectedObject == 1 && SelectedObjectJ == 0 && (Hit.collider.gameObject.name) == "S16_Ans" + (SelectedObject + 1) + "_8")
                    {
                        HelperClass.GetInstance.CorrectTapSound();
                        Button.GetComponent<LineRenderer>().SetPosition(1, Hit.collider.gameObject.GetComponent<RectTransform>().transform.position);
                        Button.GetComponent<BoxCollider2D>().enabled = false;
                        CheckComplete++;
                    }
                    else if (SelectedObject == 2 && SelectedObjectJ == 0 && (Hit.collider.gameObject.name) == "S16_Ans" + (SelectedObject + 1) + "_6")
                    {
                        HelperClass.GetInstance.CorrectTapSound();
                        Button.GetComponent<LineRenderer>().SetPosition(1, Hit.collider.gameObject.GetComponent<RectTransform>().transform.position);
                        Button.GetComponent<BoxCollider2D>().enabled = false;
                        CheckComplete++;
                    }
                    else
                    {
                        // A wrong target collapses the line back onto its source.
                        Button.GetComponent<LineRenderer>().SetPosition(0, Button.GetComponent<RectTransform>().transform.position);
                        Button.GetComponent<LineRenderer>().SetPosition(1, Button.GetComponent<RectTransform>().transform.position);
                    }
                      SelectedObject = SelectedObjectJ = -1;
                    Button = null;
                }
                else {
                    // Releasing over empty space collapses the line too.
                    Button.GetComponent<LineRenderer>().SetPosition(0, Button.GetComponent<RectTransform>().transform.position);
                    Button.GetComponent<LineRenderer>().SetPosition(1, Button.GetComponent<RectTransform>().transform.position);
                      SelectedObject = SelectedObjectJ = -1;
                    Button = null;
                }
            }
         
        }
        // This is checked every frame. LevelComplete raises the count to 4 before its first yield,
        // in the same frame that StartCoroutine is called, so the coroutine starts only once.
        if (CheckComplete == 3)
        {
            StartCoroutine(LevelComplete());
        }
    }
    IEnumerator LevelComplete()
    {
        CheckComplete++;
        Debug.Log("Level Complete");
        EventValneren.Touch.TouchDisable();
        // Touch stays off for one second of scaled time, then it is restored and the
        // level-complete handler is called.
        yield return new WaitForSeconds(1);
        EventValneren.Touch.TouchEnable();
        LevelCompleteCallScript.GetInstance.LevelCompleteFun();
    }
}
