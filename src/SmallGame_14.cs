/*
 * Builds a 4 × 4 grid of tile buttons whose starting colours come, row by row, from a random
 * ordering of the four sprites, so every row holds each colour once. Each tap advances a tile to
 * the next sprite in the cycle. The fourth tap on a tile removes it with a shrink-and-spin tween,
 * and removing all sixteen starts the level-complete routine.
 */
using DG.Tweening;
using EventValneren;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SmallGame_14 : MonoBehaviour
{
    /// <summary>
    /// Counts removed tiles. It rises when a tile's fourth tap starts its shrink tween.
    /// </summary>
    int checkComplete;
    public Sprite[] Color = new Sprite[4];

    int[] Num = new int[20];
    /// <summary>
    /// Position holds each tile's current sprite index, which grows with every tap and is read
    /// modulo 4; CheckPosition counts the taps on that tile.
    /// </summary>
    int[,] Position = new int[4, 4];
    int[,] CheckPosition = new int[4, 4];

    void Start()
    {
        checkComplete = 0;
        for (int i = 0; i < 4; i++)
        {
            GenerateRandom(0, 3);
            for (int j = 0; j < 4; j++)
            {
                Position[i, j] = Num[j];
                CheckPosition[i, j] = 0;
                GameObject.Find("S14_Button" + (i + 1) + "_" + (j + 1)).GetComponent<Image>().sprite = Color[Num[j]];
                // Copies made per iteration so each listener keeps its own row and column.
                int PosI = i;
                int PosJ = j;
                GameObject button = GameObject.Find("S14_Button" + (i + 1) + "_" + (j + 1));
                button.GetComponent<Button>().onClick.AddListener(() => OnButtonClick(button, PosI, PosJ));
            }
        }
    }

    public void OnButtonClick(GameObject Object, int PosI, int PosJ)
    {
        Position[PosI, PosJ]++;
        CheckPosition[PosI, PosJ]++;

        if (CheckPosition[PosI, PosJ] < 4)
        {
            HelperClass.GetInstance.CommonButtonTapSound();
            // For example, a tile starting at index 2 shows 3, then 0, then 1 on its first three
            // taps.
            Object.GetComponent<Image>().sprite = Color[(Position[PosI, PosJ] % 4)];
        }
        else
        {
            HelperClass.GetInstance.CorrectTapSound();
            Object.GetComponent<Button>().interactable = false;
            DG.Tweening.Sequence mySequence = DOTween.Sequence();
            mySequence.Append(Object.transform.DOScale(new Vector3(0f, 0f, 0f), 0.5f)).Join(Object.transform.DORotate(new Vector3(0f, 0f, -270f), 0.5f, RotateMode.Fast)).OnComplete(() =>
            {
                Destroy(Object);
            });
            // Counted at the tap, so the last two tiles may still be shrinking together.
            checkComplete++;
            if (checkComplete == 16)
            {
                StartCoroutine(LevelComplete());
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

    /// <summary>
    /// Fills Num[0..High] with distinct values from 0 to High by redrawing each entry until it
    /// differs from all earlier ones. With High = 3 this gives a shuffled 0, 1, 2, 3, and Start
    /// reads only those first four of Num's twenty slots.
    /// </summary>
    void GenerateRandom(int Low, int High)
    {
        for (int i = 0; i < (High + 1); ++i)
        {
            bool OtherThan = false;
            do
            {
                OtherThan = true;
                Num[i] = Random.Range(0, High + 1);
                // Check if there's any duplicate
                for (int j = 0; OtherThan && j < i; ++j)
                {
                    OtherThan = Num[i] != Num[j];
                }
            }
            while (!OtherThan); // Loop as long as there is a duplicate value
        }
    }
}
