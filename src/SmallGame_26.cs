/*
 * Runs a puzzle with three questions on a UI canvas: one on three shuffled line buttons, one on
 * six coloured circles and one on six coloured boxes. Start caches the lines' positions and
 * shuffles them. It then picks a random target colour for the circles and another for the boxes,
 * paints both groups, and wires each button to its click handler with its zero-based index. Each
 * handler locks its group while a one-second shake plays. A right answer keeps the group locked,
 * pulses that group's correct marker and adds one to checkComplete; a wrong answer unlocks the
 * group again, and Update starts LevelComplete once checkComplete reaches 3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EventValneren;
using DG.Tweening;

public class SmallGame_26 : MonoBehaviour
{
    /// <summary>
    /// Scratch buffer for GenerateRandom; only the first three slots are used here.
    /// </summary>
    int[] Num = new int[20];
    /// <summary>
    /// Number of solved groups, from 0 to 3; LevelComplete raises it to 4.
    /// </summary>
    int checkComplete;
    int RandomCircel;
    int RandomBox;

    /// <summary>
    /// Local positions of S26_Line1..3 as they were before the shuffle, so each line can be moved
    /// onto another line's slot.
    /// </summary>
    Vector3[] LinePosition = new Vector3[3];

    // Use this for initialization
    void Start()
    {
        RandomCircel = checkComplete = 0;
        for (int i = 0; i < 3; i++)
        {
            LinePosition[i] = GameObject.Find("S26_Line" + (i + 1)).GetComponent<RectTransform>().transform.localPosition;
            // The index is copied on each pass so each listener keeps its own value rather than
            // the loop's final i.
            int j = i;
            GameObject Temp = GameObject.Find("S26_Line" + (i + 1));
            Temp.GetComponent<Button>().onClick.AddListener(delegate ()
            {
                OnLineClick(Temp, j);
            });
        }
        GenerateRandom(0, 2);

        // RandomCircel minus one is the index of the circle to tap; e.g. 3 asks for magenta, which
        // is painted on S26_Circle3 (index 2) below.
        RandomCircel = Random.Range(1, 6);

        switch (RandomCircel)
        {
            case 1:
                GameObject.Find("S26_LabelQuestion2").GetComponent<Text>().text = "Tap on Blue Color";
                break;
            case 2:
                GameObject.Find("S26_LabelQuestion2").GetComponent<Text>().text = "Tap on Green Color";
                break;
            case 3:
                GameObject.Find("S26_LabelQuestion2").GetComponent<Text>().text = "Tap on Magenta Color";
                break;
            case 4:
                GameObject.Find("S26_LabelQuestion2").GetComponent<Text>().text = "Tap on Red Color";
                break;
            case 5:
                GameObject.Find("S26_LabelQuestion2").GetComponent<Text>().text = "Tap on Yellow Color";
                break;
            case 6:
                GameObject.Find("S26_LabelQuestion2").GetComponent<Text>().text = "Tap on Cyan Color";
                break;
            default:
                break;
        }

        GameObject.Find("S26_Circle1").GetComponent<Image>().color = Color.blue;
        GameObject.Find("S26_Circle2").GetComponent<Image>().color = Color.green;
        GameObject.Find("S26_Circle3").GetComponent<Image>().color = Color.magenta;
        GameObject.Find("S26_Circle4").GetComponent<Image>().color = Color.red;
        GameObject.Find("S26_Circle5").GetComponent<Image>().color = Color.yellow;
        GameObject.Find("S26_Circle6").GetComponent<Image>().color = Color.cyan;
        for (int i = 0; i < 6; i++)
        {
            int j = i;
            GameObject Temp = GameObject.Find("S26_Circle" + (i + 1));
            Temp.GetComponent<Button>().onClick.AddListener(delegate ()
            {
                OnCircleClick(Temp, j);
            });
        }

        // Same rule for the boxes: e.g. RandomBox 2 asks for yellow, which is painted on S26_Box2,
        // so index 1 is correct.
        RandomBox = Random.Range(1, 6);

        switch (RandomBox)
        {
            case 1:
                GameObject.Find("S26_LabelQuestion3").GetComponent<Text>().text = "Tap on Cyan Color";
                break;
            case 2:
                GameObject.Find("S26_LabelQuestion3").GetComponent<Text>().text = "Tap on Yellow Color";
                break;
            case 3:
                GameObject.Find("S26_LabelQuestion3").GetComponent<Text>().text = "Tap on Red Color";
                break;
            case 4:
                GameObject.Find("S26_LabelQuestion3").GetComponent<Text>().text = "Tap on Green Color";
                break;
            case 5:
                GameObject.Find("S26_LabelQuestion3").GetComponent<Text>().text = "Tap on Magenta Color";
                break;
            case 6:
                GameObject.Find("S26_LabelQuestion3").GetComponent<Text>().text = "Tap on Blue Color";
                break;
            default:
                break;
        }

        // Boxes take the same six colours as the circles in another order, so the same random
        // number names a different colour in each group.
        GameObject.Find("S26_Box1").GetComponent<Image>().color = Color.cyan;
        GameObject.Find("S26_Box2").GetComponent<Image>().color = Color.yellow;
        GameObject.Find("S26_Box3").GetComponent<Image>().color = Color.red;
        GameObject.Find("S26_Box4").GetComponent<Image>().color = Color.green;
        GameObject.Find("S26_Box5").GetComponent<Image>().color = Color.magenta;
        GameObject.Find("S26_Box6").GetComponent<Image>().color = Color.blue;
        for (int i = 0; i < 6; i++)
        {
            int j = i;
            GameObject Temp = GameObject.Find("S26_Box" + (i + 1));
            Temp.GetComponent<Button>().onClick.AddListener(delegate ()
            {
                OnBoxClick(Temp, j);
            });
        }

    }

    // Update is called once per frame
    void Update()
    {
        // LevelComplete increments checkComplete before its first yield, so by the next frame the
        // value is 4 and the coroutine is not started again.
        if (checkComplete == 3)
        {
            StartCoroutine(LevelComplete());
        }
    }

    /// <summary>
    /// VarI is the line's number minus one, fixed in Start, so only S26_Line1 counts as correct
    /// wherever it was moved. All three lines are disabled first so that no second tap lands during
    /// the shake.
    /// </summary>
    public void OnLineClick(GameObject Object, int VarI)
    {
        for (int i = 0; i < 3; i++)
        {
            GameObject.Find("S26_Line" + (i + 1)).GetComponent<Button>().interactable = false;
        }
        if (VarI == 0)
        {
            Sequence MySequence = DOTween.Sequence();
            // Progress is counted only after the one-second shake ends, and the lines stay
            // disabled, so this group can add to checkComplete once.
            MySequence.Append(Object.transform.DOShakeScale(1, 0.05f, 10, 5, false)).OnComplete(() =>
            {
                // Pulses the marker: it grows by 1.3 on each axis over 0.5 s, then returns to unit
                // scale over 0.3 s; e.g. from scale 1 it goes to 2.3 and back to 1.
                DOTween.Sequence().Append(GameObject.Find("S26_Correct1").transform.DOScale(GameObject.Find("S26_Correct1").transform.localScale + new Vector3(1.3f, 1.3f, 1.3f), 0.5f)).Append(GameObject.Find("S26_Correct1").transform.DOScale(new Vector3(1, 1, 1), 0.3f));
                HelperClass.GetInstance.CorrectButtonSound();
                checkComplete++;
            });
        }
        else
        {
            Sequence MySequence = DOTween.Sequence();
            // A wrong line only shakes, then all lines are enabled for another try; checkComplete
            // is unchanged.
            MySequence.Append(Object.transform.DOShakeScale(1, 0.05f, 10, 5, false)).OnComplete(() =>
            {
                for (int i = 0; i < 3; i++)
                {
                    GameObject.Find("S26_Line" + (i + 1)).GetComponent<Button>().interactable = true;
                }
            });
        }
    }

    /// <summary>
    /// Same flow as OnLineClick, for the six circles, with the answer at index RandomCircel - 1.
    /// </summary>
    public void OnCircleClick(GameObject Object, int VarI)
    {
        for (int i = 0; i < 6; i++)
        {
            GameObject.Find("S26_Circle" + (i + 1)).GetComponent<Button>().interactable = false;
        }
        if (VarI == RandomCircel - 1)
        {
            Sequence MySequence = DOTween.Sequence();
            MySequence.Append(Object.transform.DOShakeScale(1, 0.05f, 10, 5, false)).OnComplete(() =>
            {
                DOTween.Sequence().Append(GameObject.Find("S26_Correct2").transform.DOScale(GameObject.Find("S26_Correct2").transform.localScale + new Vector3(1.3f, 1.3f, 1.3f), 0.5f)).Append(GameObject.Find("S26_Correct2").transform.DOScale(new Vector3(1, 1, 1), 0.3f));
                HelperClass.GetInstance.CorrectButtonSound();
                checkComplete++;
            });
        }
        else
        {
            Sequence MySequence = DOTween.Sequence();
            MySequence.Append(Object.transform.DOShakeScale(1, 0.05f, 10, 5, false)).OnComplete(() =>
            {
                for (int i = 0; i < 6; i++)
                {
                    GameObject.Find("S26_Circle" + (i + 1)).GetComponent<Button>().interactable = true;
                }
            });
        }
    }
    /// <summary>
    /// Same flow for the six boxes, with the answer at index RandomBox - 1.
    /// </summary>
    public void OnBoxClick(GameObject Object, int VarI)
    {
        for (int i = 0; i < 6; i++)
        {
            GameObject.Find("S26_Box" + (i + 1)).GetComponent<Button>().interactable = false;
        }
        if (VarI == RandomBox - 1)
        {
            Sequence MySequence = DOTween.Sequence();
            MySequence.Append(Object.transform.DOShakeScale(1, 0.05f, 10, 5, false)).OnComplete(() =>
            {
                DOTween.Sequence().Append(GameObject.Find("S26_Correct3").transform.DOScale(GameObject.Find("S26_Correct3").transform.localScale + new Vector3(1.3f, 1.3f, 1.3f), 0.5f)).Append(GameObject.Find("S26_Correct3").transform.DOScale(new Vector3(1, 1, 1), 0.3f));
                HelperClass.GetInstance.CorrectButtonSound();
                checkComplete++;
            });
        }
        else
        {
            Sequence MySequence = DOTween.Sequence();
            MySequence.Append(Object.transform.DOShakeScale(1, 0.05f, 10, 5, false)).OnComplete(() =>
            {
                for (int i = 0; i < 6; i++)
                {
                    GameObject.Find("S26_Box" + (i + 1)).GetComponent<Button>().interactable = true;
                }
            });
        }
    }

    IEnumerator LevelComplete()
    {
        checkComplete++;
        Debug.Log("Level Complete");

        // Touch input is off for one second, and the level-complete callback runs only after it is
        // turned back on.
        EventValneren.Touch.TouchDisable();
        yield return new WaitForSeconds(1f);
        EventValneren.Touch.TouchEnable();

        LevelCompleteCallScript.GetInstance.LevelCompleteFun();
    }

    /// <summary>
    /// Fills Num[0..High] with a permutation of 0..High by retrying until the value is unused, then
    /// places line i+1 at position Num[i]. Low is not used. There are three lines and LinePosition holds
    /// three entries, so High must stay below 3.
    /// </summary>
    void GenerateRandom(int Low, int High)
    {
        // Rejection sampling: each slot draws from 0..High until it differs from every earlier
        // slot. E.g. with High 2: slot 0 draws 1; slot 1 draws 1, retries and gets 0; slot 2
        // retries until it draws 2.
        for (int i = 0; i < High + 1; i++)
        {
            bool isNewNumber = false;
            do
            {
                isNewNumber = true;
                Num[i] = Random.Range(0, High + 1);
                for (int j = 0; isNewNumber && j < i; j++)
                {
                    isNewNumber = Num[i] != Num[j];
                }
            } while (isNewNumber == false);
            // Line i+1 moves to the cached slot Num[i]. Reading from LinePosition rather than from
            // the lines themselves keeps earlier moves from affecting later ones.
            GameObject.Find("S26_Line" + (i + 1)).GetComponent<RectTransform>().transform.localPosition = LinePosition[Num[i]];
        }
    }

}
