/*
 * Runs a six-tile placement puzzle. Tiles start on shuffled positions, and the player drags one
 * tile at a time. A tile released over the dummy whose collider was switched on for it snaps there
 * and stays. Start caches every tile's position, then GenerateRandom deals the tiles out as a
 * permutation of those positions. Update handles press, drag and release through the single
 * SelectedObj index, which stays set until the closing tween ends, so no second tile can be picked
 * mid-animation. Each snap raises checkComplete, and at six CheckLevelCompleteFun starts
 * LevelComplete, which blocks touch for a second before reporting the win.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class SmallGame_30 : MonoBehaviour
{
    /// <summary>
    /// Number of tiles snapped onto a dummy so far; six means solved.
    /// </summary>
    int checkComplete;
    // Start is called before the first frame update
    void Start()
    {
        checkComplete = 0;
        SelectedObj = -1;
        for (int i = 0; i < 6; i++)
        {
            // Tile start positions are cached before shuffling so each tile can be moved onto
            // another tile's original spot.
            Position[i] = GameObject.Find("S30_Button" + (i + 1)).GetComponent<RectTransform>().transform.localPosition;
        }
        GenerateRandom(0, 5);
    }

    private int[] Num = new int[20];
    /// <summary>
    /// Deals a random permutation of 0..High into Num by rejection: each draw is retried until it
    /// differs from every earlier entry. Random.Range with int bounds excludes the maximum, hence
    /// High + 1. Tile i+1 is then moved to the cached Position[Num[i]]; with High = 5 a draw such
    /// as 3,0,5,1,4,2 puts tile 1 on slot 3, tile 2 on slot 0 and so on. Low is not read, and Num
    /// must hold at least High + 1 entries.
    /// </summary>
    void GenerateRandom(int Low, int High)
    {
        for (int i = 0; i < High + 1; ++i)
        {
            bool isNewNumber = false;
            do
            {
                isNewNumber = true;
                Num[i] = Random.Range(0, High+1);

                for (int j = 0; isNewNumber && j < i; j++)
                {
                    if (Num[i] == Num[j])
                        isNewNumber = false;
                }
            }

            while (!isNewNumber);
            GameObject.Find("S30_Button" + (i + 1)).GetComponent<RectTransform>().transform.localPosition = Position[Num[i]];
        }
    }

    Vector3[] Position = new Vector3[6];
    int SelectedObj;
    Vector3 StartPosition;
    // Update is called once per frame
    void Update()
    {
       
        // The pointer in world space, cut down to 2D; a zero-length raycast from that point
        // returns the collider under the pointer.
        Vector2 Pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        RaycastHit2D Hit = Physics2D.Raycast(Pos, Vector2.zero);
        if (Input.GetMouseButtonDown(0))
        {
            if (Hit.collider != null)
            {
                for (int i = 0; i < 6; i++)
                {
                    // A press only picks a tile while nothing is selected, so presses during a
                    // return or snap tween are ignored.
                    if (Hit.collider.gameObject.name == "S30_Button" + (i + 1) && SelectedObj == -1)
                    {
                        SelectedObj = i;
                        HelperClass.GetInstance.CommonButtonTapSound();
                        
                        StartPosition = Hit.collider.gameObject.GetComponent<RectTransform>().transform.localPosition;
                        // The picked tile's collider is switched off so that, while the tile
                        // follows the pointer, the release raycast reaches what lies beneath it.
                        // Its own dummy's collider is switched on to act as the drop target.
                        Hit.collider.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                        GameObject.Find("S30_Dmy" + (SelectedObj + 1)).GetComponent<BoxCollider2D>().enabled = true;
                    }
                }
            }
        }
        else if (Input.GetMouseButton(0))
        {
            if (SelectedObj != -1)
            {
                // World position is set directly each frame, so the tile tracks the pointer.
                GameObject.Find("S30_Button" + (SelectedObj + 1)).GetComponent<RectTransform>().transform.position = Pos;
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
                        if(Hit.collider.gameObject.name == "S30_Dmy" + (i + 1))
                        {
                            // Snap: the tile takes the dummy's local position, and its collider
                            // stays off, so a placed tile can't be picked again.
                            GameObject.Find("S30_Button" + (SelectedObj + 1)).GetComponent<RectTransform>().transform.localPosition = Hit.collider.gameObject.GetComponent<RectTransform>().transform.localPosition;
                            HelperClass.GetInstance.CorrectButtonSound();
                            // Pulses the tile 0.2 larger on x and y over 0.2 s, then back to unit
                            // scale over 0.2 s. Only when this ends are the dummy destroyed, the
                            // count raised and the selection cleared.
                            DOTween.Sequence().Append(GameObject.Find("S30_Button" + (SelectedObj + 1)).transform.DOScale(GameObject.Find("S30_Button" + (SelectedObj + 1)).transform.localScale + new Vector3(0.2f, 0.2f, 0), 0.2f)).Append(GameObject.Find("S30_Button" + (SelectedObj + 1)).transform.DOScale(new Vector3(1, 1, 1), 0.2f)).OnComplete(() => {
                                Destroy(Hit.collider.gameObject);
                                checkComplete++;
                                CheckLevelCompleteFun();
                                SelectedObj = -1;
                            });
                        }

                        else if(Hit.collider.gameObject.name == "S30_Button" + (i + 1))
                        {
                            // Dropped on a tile: the dragged tile slides back to StartPosition
                            // over 0.5 s, then gets its pick collider back and its dummy is hidden
                            // again.
                            HelperClass.GetInstance.SwipeSound();
                            DOTween.Sequence().Append(GameObject.Find("S30_Button" + (SelectedObj + 1)).GetComponent<RectTransform>().transform.DOLocalMove(StartPosition, 0.5f)).OnComplete(() =>
                            {
                                GameObject.Find("S30_Button" + (SelectedObj + 1)).GetComponent<BoxCollider2D>().enabled = true;
                                GameObject.Find("S30_Dmy" + (SelectedObj + 1)).GetComponent<BoxCollider2D>().enabled = false;
                                SelectedObj = -1;
                            });
                        }
                    }
                }
                else
                {
                    // Released over no collider: the same slide back and restore as above.
                    HelperClass.GetInstance.SwipeSound();
                    DOTween.Sequence().Append(GameObject.Find("S30_Button" + (SelectedObj + 1)).GetComponent<RectTransform>().transform.DOLocalMove(StartPosition, 0.5f)).OnComplete(() =>
                    {
                    GameObject.Find("S30_Button" + (SelectedObj + 1)).GetComponent<BoxCollider2D>().enabled = true;
                        GameObject.Find("S30_Dmy" + (SelectedObj + 1)).GetComponent<BoxCollider2D>().enabled = false;
                        SelectedObj = -1;
                    });
                }
            }
        }
    }

    void CheckLevelCompleteFun()
    {
        Debug.Log(checkComplete);
        // Six snaps, one per tile, complete the level.
        if(checkComplete == 6)
        {
            StartCoroutine(LevelComplete());
        }
    }

    IEnumerator LevelComplete()
    {
        // Moves the count past six so the test above can't match again.
        checkComplete++;
        Debug.Log("Level Complete");
        // Touch input is blocked for one second before the win is reported.
        EventValneren.Touch.TouchDisable();
        yield return new WaitForSeconds(1f);
        EventValneren.Touch.TouchEnable();
        LevelCompleteCallScript.GetInstance.LevelCompleteFun();

    }
}
