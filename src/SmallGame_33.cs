/*
 * Runs a line-drawing puzzle on a main ball and three rings of eight balls, named S33_ring_index.
 * The player presses a ball, drags a LineRenderer out from it and releases on another ball. A
 * release is accepted only along one of 40 allowed edges not yet drawn: main ball to each ring 1
 * ball, and each ball in rings 1 and 2 to the same index and the next index in the ring outward.
 * MainBallLines indexes the line being drawn and also counts accepted edges. Each edge has one
 * flag in MainBallVar, GreenBallVar or BlueBallVar, cleared when it is drawn from either end. At
 * 40 edges CheckLevelComplete disables every ball and runs LevelComplete.
 */
using UnityEngine;
using System.Collections;

public class SmallGame_33 : MonoBehaviour
{
    /// <summary>
    /// Material given to every line built in createLine.
    /// </summary>
    public Material material;
    /// <summary>
    /// The ball pressed at the start of the current drag; it anchors the line, and a rejected
    /// release collapses the line back onto it.
    /// </summary>
    GameObject Button;
    /// <summary>
    /// -1 when no drag is active, 0 for the main ball, otherwise the ring number 1 to 3 of the
    /// pressed ball.
    /// </summary>
    int SelectedObject;
    /// <summary>
    /// Index into line of the line being drawn, and equally the number of edges accepted so far.
    /// </summary>
    int MainBallLines;
    private void OnEnable()
    {
        // Clears any selection and turns the ball colliders back on, since a finished round turns
        // them off.
        SelectedObject = SelectedBall = -1;
        MainBallLines = 0;
        GameObject.Find("S33_MainBall").GetComponent<BoxCollider2D>().enabled = true;
        for (int i = 0; i < 8; i++)
        {
            // true means the edge is still undrawn; all 40 flags start free.
            MainBallVar[i] = true;
            for (int j = 0; j < 3; j++)
            {
                GameObject.Find("S33_" + (j + 1) + "_" + (i + 1)).GetComponent<BoxCollider2D>().enabled = true;
            }
            for (int j = 0; j < 2; j++)
            {
                GreenBallVar[i, j] = true;
                BlueBallVar[i, j] = true;
            }
        }
        createLine();
    }
    private void Update()
    {
        // World-space pointer position, used both for the raycast and as the free end of the line,
        // which is drawn in world space.
        Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        RaycastHit2D hit = Physics2D.Raycast(pos, Vector2.zero);
        if (Input.GetMouseButtonDown(0))
        {

            if (hit.collider != null)
            {
                if (hit.collider.gameObject.name == "S33_MainBall")
                {
                    SelectedObject = 0;
                    HelperClass.GetInstance.CommonButtonTapSound();

                    Button = hit.collider.gameObject;
                    // Both ends start on the pressed ball, so the line has zero length until the
                    // pointer moves.
                    line[MainBallLines].SetPosition(0, Button.GetComponent<RectTransform>().transform.position);
                    line[MainBallLines].SetPosition(1, Button.GetComponent<RectTransform>().transform.position);

                }
                else
                {
                    for (int i = 0; i < 3; i++)
                    {
                        for (int j = 0; j < 8; j++)
                        {
                            // Ring i+1, ball j+1. Ring and index are recorded for the release
                            // test, with SelectedBall holding the 0-based index.
                            if (hit.collider.gameObject.name == "S33_" + (i + 1) + "_" + (j + 1) )
                            {
                                SelectedObject = i + 1;
                                SelectedBall = j;
                                HelperClass.GetInstance.CommonButtonTapSound();
                                
                                Button = hit.collider.gameObject;
                                line[MainBallLines].SetPosition(0, Button.GetComponent<RectTransform>().transform.position);
                                line[MainBallLines].SetPosition(1, Button.GetComponent<RectTransform>().transform.position);
                            }
                        }
                    }
                }
            }
        }
        else if (Input.GetMouseButton(0))
        {
            if (SelectedObject != -1)
            {
                // While the button is held, the free end follows the pointer.
                line[MainBallLines].SetPosition(1, pos);
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (SelectedObject != -1)
            {
                if (hit.collider != null)
                {
                    switch (SelectedObject)
                    {
                        case 0:
                            {
                                // From the main ball, only a ring 1 ball whose edge is still free
                                // is accepted. Each non-matching index collapses the line back
                                // onto the main ball; a match later in the loop overwrites the end
                                // point and breaks, so an accepted line keeps its start.
                                for (int i = 0; i < 8; i++)
                                {
                                    if (hit.collider.gameObject.name == "S33_" + (SelectedObject + 1) + "_" + (i + 1) && MainBallVar[i])
                                    {
                                        HelperClass.GetInstance.CorrectTapSound();
                                        MainBallVar[i] = false;
                                        line[MainBallLines].SetPosition(1, hit.collider.gameObject.GetComponent<RectTransform>().transform.position);
                                        // Accepted: the line stays drawn and the next drag uses a
                                        // fresh line.
                                        MainBallLines++;
                                        break;
                                    }

                                    else
                                    {
                                        line[MainBallLines].SetPosition(0, Button.GetComponent<RectTransform>().transform.position);
                                        line[MainBallLines].SetPosition(1, Button.GetComponent<RectTransform>().transform.position);
                                    }
                                }
                            }
                            break;
                        case 1:
                            {
                                // Ring 1 ball j back to the main ball uses the same MainBallVar[j]
                                // flag as the main-ball case, so that edge counts once whichever
                                // end it is drawn from.
                                if (hit.collider.gameObject.name == "S33_MainBall" && MainBallVar[SelectedBall])
                                {
                                    HelperClass.GetInstance.CorrectTapSound();
                                    MainBallVar[SelectedBall] = false;
                                    line[MainBallLines].SetPosition(1, hit.collider.gameObject.GetComponent<RectTransform>().transform.position);
                                    MainBallLines++;
                                }
                                else if (hit.collider.gameObject.name == "S33_" + (SelectedObject + 1) + "_" + (SelectedBall + 1) && GreenBallVar[SelectedBall, 0])
                                {
                                    HelperClass.GetInstance.CorrectTapSound();
                                    GreenBallVar[SelectedBall, 0] = false;
                                    line[MainBallLines].SetPosition(1, hit.collider.gameObject.GetComponent<RectTransform>().transform.position);
                                    MainBallLines++;
                                }
                                else if (hit.collider.gameObject.name == "S33_" + (SelectedObject + 1) + "_" + ((SelectedBall + 1) % 8 + 1) && GreenBallVar[SelectedBall, 1])
                                {
                                    HelperClass.GetInstance.CorrectTapSound();
                                    GreenBallVar[SelectedBall, 1] = false;
                                    line[MainBallLines].SetPosition(1, hit.collider.gameObject.GetComponent<RectTransform>().transform.position);
                                    MainBallLines++;
                                }
                                else
                                {
                                    // Rejected: the line collapses onto the pressed ball, and
                                    // MainBallLines is not advanced, so the same line is reused
                                    // next time.
                                    line[MainBallLines].SetPosition(0, Button.GetComponent<RectTransform>().transform.position);
                                    line[MainBallLines].SetPosition(1, Button.GetComponent<RectTransform>().transform.position);
                                }
                            }
                            break;

                        case 2:
                            {
                                if (hit.collider.gameObject.name == "S33_" + (SelectedObject + 1) + "_" + (SelectedBall + 1) && BlueBallVar[SelectedBall, 0])
                                {
                                    HelperClass.GetInstance.CorrectTapSound();
                                    BlueBallVar[SelectedBall, 0] = false;
                                    line[MainBallLines].SetPosition(1, hit.collider.gameObject.GetComponent<RectTransform>().transform.position);
                                    MainBallLines++;
                                }
                                else if (hit.collider.gameObject.name == "S33_" + (SelectedObject + 1) + "_" + ((SelectedBall + 1) % 8 + 1) && BlueBallVar[SelectedBall, 1])
                                {
                                    HelperClass.GetInstance.CorrectTapSound();
                                    BlueBallVar[SelectedBall, 1] = false;
                                    line[MainBallLines].SetPosition(1, hit.collider.gameObject.GetComponent<RectTransform>().transform.position);
                                    MainBallLines++;
                                }
                                else if (hit.collider.gameObject.name == "S33_" + (SelectedObject - 1) + "_" + (SelectedBall + 1) && GreenBallVar[SelectedBall, 0])
                                {
                                    HelperClass.GetInstance.CorrectTapSound();
                                    GreenBallVar[SelectedBall, 0] = false;
                                    line[MainBallLines].SetPosition(1, hit.collider.gameObject.GetComponent<RectTransform>().transform.position);
                                    MainBallLines++;
                                }
                                else if (hit.collider.gameObject.name == "S33_" + (SelectedObject - 1) + "_" + ((SelectedBall + 7) % 8 + 1) && GreenBallVar[(SelectedBall + 7) % 8, 1])
                                {
                                    HelperClass.GetInstance.CorrectTapSound();
                                    GreenBallVar[(SelectedBall + 7) % 8, 1] = false;
                                    line[MainBallLines].SetPosition(1, hit.collider.gameObject.GetComponent<RectTransform>().transform.position);
                                    MainBallLines++;
                                }
                                else
                                {
                                    line[MainBallLines].SetPosition(0, Button.GetComponent<RectTransform>().transform.position);
                                    line[MainBallLines].SetPosition(1, Button.GetComponent<RectTransform>().transform.position);
                                }
                            }
                            break;

                        // Ring 3 balls have no outward neighbours, so only the two edges back to
                        // ring 2 are tested, using the same flags as case 2's outward tests.
                        case 3:
                            {
                                if (hit.collider.gameObject.name == "S33_" + (SelectedObject - 1) + "_" + (SelectedBall + 1) && BlueBallVar[SelectedBall, 0])
                                {
                                    HelperClass.GetInstance.CorrectTapSound();
                                    BlueBallVar[SelectedBall, 0] = false;
                                    line[MainBallLines].SetPosition(1, hit.collider.gameObject.GetComponent<RectTransform>().transform.position);
                                    MainBallLines++;
                                }
                                else if (hit.collider.gameObject.name == "S33_" + (SelectedObject - 1) + "_" + ((SelectedBall + 7) % 8 + 1) && BlueBallVar[(SelectedBall + 7) % 8, 1])
                                {
                                    HelperClass.GetInstance.CorrectTapSound();
                                    BlueBallVar[(SelectedBall + 7) % 8, 1] = false;
                                    line[MainBallLines].SetPosition(1, hit.collider.gameObject.GetComponent<RectTransform>().transform.position);
                                    MainBallLines++;
                                }
                                else
                                {
                                    line[MainBallLines].SetPosition(0, Button.GetComponent<RectTransform>().transform.position);
                                    line[MainBallLines].SetPosition(1, Button.GetComponent<RectTransform>().transform.position);
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // Released over no collider: the line collapses onto the pressed ball.
                    line[MainBallLines].SetPosition(0, Button.GetComponent<RectTransform>().transform.position);
                    line[MainBallLines].SetPosition(1, Button.GetComponent<RectTransform>().transform.position);
                }
                SelectedObject = SelectedBall = -1;
                Button = null;
                // CheckLevelComplete has to run before lineCheck, because the wrap turns 40 into 0
                // and the win would never be seen.
                CheckLevelComplete();
                lineCheck();
                   }
        }
    }

    void lineCheck()
    {
        // After the final edge this wraps the count back into the 40-entry line array, so line is
        // never indexed at 40.
        MainBallLines = MainBallLines % 40;
    }

    void CheckLevelComplete()
    {
        // 40 = 8 main-to-ring-1 edges + 16 ring-1-to-ring-2 + 16 ring-2-to-ring-3, so this holds
        // only when every flag has been cleared.
        if (MainBallLines == 40)
        {
            GameObject.Find("S33_MainBall").GetComponent<BoxCollider2D>().enabled = false;
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    GameObject.Find("S33_" + (i + 1) + "_" + (j + 1)).GetComponent<BoxCollider2D>().enabled = false;
                }
            }
            StartCoroutine(LevelComplete());
        }
    }

    IEnumerator LevelComplete()
    {
        Debug.Log("Level Complete");
        // Touch input is blocked for one second before the win is reported.
        EventValneren.Touch.TouchDisable();
        yield return new WaitForSeconds(1f);
        EventValneren.Touch.TouchEnable();
        LevelCompleteCallScript.GetInstance.LevelCompleteFun();


    }

    /// <summary>
    /// One line per possible edge: accepted lines stay drawn, and rejected tries reuse the current
    /// one.
    /// </summary>
    LineRenderer[] line = new LineRenderer[40];
    /// <summary>
    /// true while the edge from the main ball to ring 1 ball i is undrawn.
    /// </summary>
    bool[] MainBallVar = new bool[8];
    /// <summary>
    /// [i, 0] is ring 1 ball i to ring 2 ball i, and [i, 1] is ring 1 ball i to ring 2 ball (i + 1)
    /// % 8; true while undrawn.
    /// </summary>
    bool[,] GreenBallVar = new bool[8,2];
    /// <summary>
    /// The same layout as GreenBallVar, for the edges from ring 2 to ring 3.
    /// </summary>
    bool[,] BlueBallVar = new bool[8, 2];
    /// <summary>
    /// 0-based index of the pressed ring ball, or -1.
    /// </summary>
    int SelectedBall = -1;
    /// <summary>
    /// Builds 40 two-point lines, 0.15 wide at both ends, drawn at sorting order 1 under S33_Lines.
    /// </summary>
    void createLine()
    {
        for (int i = 0; i < 40; i++)
        {
            // Lines are created at runtime and parented without keeping world position. Their
            // points are in world space (useWorldSpace), so the parent only groups them. The lines
            // of an earlier round go.
            if (line[i] != null)
            {
                Destroy(line[i].gameObject);
            }
            line[i] = new GameObject("S33_Line" + i).AddComponent<LineRenderer>();
            line[i].material = material;
            line[i].SetVertexCount(2);
            line[i].SetWidth(0.15f, 0.15f);
            line[i].sortingOrder = 1;
            line[i].useWorldSpace = true;
            line[i].transform.SetParent(GameObject.Find("S33_Lines").transform, false);
        }
    }
}
