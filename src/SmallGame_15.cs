/*
 * Three coin buttons each shake and emit a burst of coin particles when tapped. A button is locked
 * while its shake plays and stays locked after its fifth tap. Fifteen taps in total, five per
 * button, start the level-complete routine with a two-second touch-off wait.
 */
using DG.Tweening;
using EventValneren;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SmallGame_15 : MonoBehaviour
{
    int checkComplete;
    /// <summary>
    /// Tap counts per button, indexed like S15_Button1 to S15_Button3.
    /// </summary>
    int[] CoinCheck = new int[3];

    void Start()
    {
        checkComplete = 0;
        for (int i = 0; i < 3; i++)
        {
            CoinCheck[i] = 0;
            int PosI = i;
            GameObject button = GameObject.Find("S15_Button" + (i + 1));
            button.GetComponent<Button>().onClick.AddListener(() => OnButtonClick(button, PosI));
        }
    }

    public void OnButtonClick(GameObject Object, int VarI)
    {
        CoinCheck[VarI]++;
        // Locking before the tween blocks repeat taps until OnComplete decides whether to unlock.
        Object.GetComponent<Button>().interactable = false;
        if (CoinCheck[VarI] < 6)
        {
            HelperClass.GetInstance.CoinSound();
            DG.Tweening.Sequence mySequence = DOTween.Sequence();
            mySequence.Append(Object.transform.DOShakeRotation(1f, 10f, 5, 10f, false)).OnComplete(() =>
            {
                if (CoinCheck[VarI] == 5)
                {
                    Object.GetComponent<Button>().interactable = false;
                }
                else
                {
                    Object.GetComponent<Button>().interactable = true;
                }
            });

            // The one shared particle system is moved over the tapped coin, offset 15 right and 30
            // up, before it emits.
            GameObject.Find("S15_CoinParticle").GetComponent<RectTransform>().transform.localPosition = Object.GetComponent<RectTransform>().transform.localPosition + new Vector3(15f, 30f, 0f);
            GameObject.Find("S15_CoinParticle").GetComponent<ParticleSystem>().Emit(20);
        }
        // Counts every tap across all three buttons.
        checkComplete++;
        if (checkComplete == 15)
        {
            StartCoroutine(LevelComplete());
        }
    }

    IEnumerator LevelComplete()
    {   
        Debug.Log("Level Complete");
        EventValneren.Touch.TouchDisable();
        yield return new WaitForSeconds(2f);
        EventValneren.Touch.TouchEnable();
        LevelCompleteCallScript.GetInstance.LevelCompleteFun();
    }
}
