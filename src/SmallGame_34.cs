/*
 * Runs a puzzle where five UI rings start at random angles and the player turns them upright by
 * holding the mouse on one. Update picks a ring on press, spins it while the button is held, and
 * on release calls CheckCompleteFun. If all five rings sit near zero degrees, their colliders are
 * switched off and LevelComplete hands over to the shared level-complete handler after a
 * one-second touch lock.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SmallGame_34 : MonoBehaviour {

    /// <summary>
    /// Index 0..4 of the ring being turned, or -1 when none is held. The ring's object name is this
    /// index plus one.
    /// </summary>
    int selectedObj;

    // Use this for initialization
    void Start () {
        selectedObj = -1;

        for (int i = 0; i < 5; i++)
        {
            // Each offset is between 45 and 270 degrees, so no ring starts inside the ±10 degree
            // window that counts as solved.
            GameObject.Find("S34_Ring" + (i + 1)).GetComponent<RectTransform>().Rotate(new Vector3(0, 0, Random.Range(45f, 270f)));
        }
    }
	
	// Update is called once per frame
	void Update () {
        Vector3 worldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        RaycastHit2D hit = Physics2D.Raycast(worldPoint, Vector2.zero);

        // The press frame is handled here alone. The held branch below only runs from the next
        // frame, so a ring is not turned on the frame it is picked.
        if (Input.GetMouseButtonDown(0))
        {

            if (hit.collider != null)
            {
                for (int i = 0; i < 5; i++)
                {
                    if (hit.collider.gameObject.name == "S34_Ring" + (i + 1))
                    {
                        if (selectedObj == -1)
                        {
                            selectedObj = i;
                        }
                    }
                }
            }
        }
        else if (Input.GetMouseButton(0))
        {
            if(selectedObj != -1)
            {
                // Turns 15 degrees clockwise on every frame the button stays down, not scaled by
                // frame time. Because 15 is less than the 20 degree solved window, a spinning ring
                // lands inside it at least once per turn: from 52.3 it reads 37.3, 22.3, then 7.3.
                GameObject.Find("S34_Ring" + (selectedObj + 1)).GetComponent<RectTransform>().Rotate(new Vector3(0, 0, -15f));
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (selectedObj != -1)
            {
                CheckCompleteFun();
                selectedObj = -1;
            }
        }
        
    }

    IEnumerator LevelComplete()
    {
        HelperClass.GetInstance.CorrectTapSound();
        Debug.Log("Level Complete");
        EventValneren.Touch.TouchDisable();
        yield return new WaitForSeconds(1f);
        EventValneren.Touch.TouchEnable();
        LevelCompleteCallScript.GetInstance.LevelCompleteFun();
    }

    void CheckCompleteFun()
    {
        // eulerAngles.z is reported in 0..360, so an upright ring reads either below 10 or above
        // 350. A ring at -4 degrees reads 356 and passes.
        if(GameObject.Find("S34_Ring1").GetComponent<RectTransform>().transform.rotation.eulerAngles.z < 10f || GameObject.Find("S34_Ring1").GetComponent<RectTransform>().transform.rotation.eulerAngles.z > 350f)
        {
            if (GameObject.Find("S34_Ring2").GetComponent<RectTransform>().transform.rotation.eulerAngles.z < 10f || GameObject.Find("S34_Ring2").GetComponent<RectTransform>().transform.rotation.eulerAngles.z > 350f)
            {
                if (GameObject.Find("S34_Ring3").GetComponent<RectTransform>().transform.rotation.eulerAngles.z < 10f || GameObject.Find("S34_Ring3").GetComponent<RectTransform>().transform.rotation.eulerAngles.z > 350f)
                {
                    if (GameObject.Find("S34_Ring4").GetComponent<RectTransform>().transform.rotation.eulerAngles.z < 10f || GameObject.Find("S34_Ring4").GetComponent<RectTransform>().transform.rotation.eulerAngles.z > 350f)
                    {
                        if (GameObject.Find("S34_Ring5").GetComponent<RectTransform>().transform.rotation.eulerAngles.z < 10f || GameObject.Find("S34_Ring5").GetComponent<RectTransform>().transform.rotation.eulerAngles.z > 350f)
                        {
                            StartCoroutine(LevelComplete());
                            for (int j = 0; j < 5; j++)
                            {
                                // Once the colliders are off, raycasts no longer hit the rings, so
                                // a solved puzzle cannot be picked and turned again.
                                GameObject.Find("S34_Ring" + (j + 1)).GetComponent<PolygonCollider2D>().enabled = false;
                            }
                        }
                    }
                }
            }
        }
        
    }
}
