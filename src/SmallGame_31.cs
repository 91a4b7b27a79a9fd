/*
 * Runs a tap-in-order game with two independent sets of 40 buttons, green and red. OnEnable
 * shuffles one permutation per set and deals the labels 1 to 40 to the buttons at random. It sets
 * each labelled button's sibling index to its label minus one and rebinds every button's click. A
 * click only counts when its button is the first sibling, so each set has to be tapped in
 * ascending number. Update polls CheckComplete and starts LevelComplete once all 80 buttons are
 * gone.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SmallGame_31 : MonoBehaviour
{
    /// <summary>
    /// Buttons removed across both sets.
    /// </summary>
    int CheckComplete;
    private void OnEnable()
    {
        CheckComplete = 0;
        GenerateRandom(0, 39);
        GenerateRandom1(0, 39);
        for (int i = 0; i < 40; i++)
        {
            // Button Num[i]+1 gets label i+1 and sibling index i. Setting indices in ascending
            // order leaves the earlier ones in place, so with Num[0] = 17, button 18 shows 1 and
            // ends up first.
            GameObject.Find("S31_ButtonG" + (Num[i] + 1)).GetComponentInChildren<Text>().text = (i + 1).ToString();
            GameObject.Find("S31_ButtonG" + (Num[i] + 1)).transform.SetSiblingIndex(i);
            int SendVar = i + 1;
            // Object and SendVar are declared inside the loop, so each listener captures its own
            // button; RemoveAllListeners stops repeated enables from stacking handlers.
            GameObject Object = GameObject.Find("S31_ButtonG" + (i + 1));
            Object.GetComponent<Button>().onClick.RemoveAllListeners();
            Object.GetComponent<Button>().onClick.AddListener(()=> OnGreenButtonClick(Object, SendVar));
            
        }
        for (int i = 0; i < 40; i++)
        {
            GameObject.Find("S31_ButtonR" + (Num1[i] + 1)).GetComponentInChildren<Text>().text = (i + 1).ToString();
            GameObject.Find("S31_ButtonR" + (Num1[i] + 1)).transform.SetSiblingIndex(i);
            int SendVar = i + 1;
            GameObject Object = GameObject.Find("S31_ButtonR" + (i + 1));
            Object.GetComponent<Button>().onClick.RemoveAllListeners();
            Object.GetComponent<Button>().onClick.AddListener(() => OnRedButtonClick(Object, SendVar));

        }
    }

    // Update is called once per frame
    void Update()
    {
        // 40 green plus 40 red removals.
        if (CheckComplete == 80)
        {
            StartCoroutine(LevelComplete());
        }
    }

    public void OnGreenButtonClick(GameObject Object, int Var)
    {
        HelperClass.GetInstance.CommonButtonTapSound();
        // Only the first sibling accepts the tap; any other button just plays the tap sound.
        if (Object.transform.GetSiblingIndex() == 0)
        {
            // Destroy takes effect at the end of the frame, so the position below can still be
            // read, and the next label becomes the first sibling after that.
            Destroy(Object);
            GameObject.Find("S31_GreenParticle").GetComponent<RectTransform>().localPosition = Object.GetComponent<RectTransform>().localPosition;
            GameObject.Find("S31_GreenParticle").GetComponent<ParticleSystem>().Emit(10);
            HelperClass.GetInstance.CommonButtonTapSound();
            CheckComplete++;
        }

    }

    public void OnRedButtonClick(GameObject Object, int Var)
    {
        HelperClass.GetInstance.CommonButtonTapSound();
        if (Object.transform.GetSiblingIndex() == 0)
        {
            Destroy(Object);
            GameObject.Find("S31_RedParticle").GetComponent<RectTransform>().localPosition = Object.GetComponent<RectTransform>().localPosition;
            GameObject.Find("S31_RedParticle").GetComponent<ParticleSystem>().Emit(10);
            HelperClass.GetInstance.CommonButtonTapSound();
            CheckComplete++;
        }

    }
    IEnumerator LevelComplete()
    {
        // This runs before the first yield, so the count is already 81 at the next Update and the
        // coroutine is not started again.
        CheckComplete++;
        Debug.Log("Level Complete");
        EventValneren.Touch.TouchDisable();
        yield return new WaitForSeconds(1f);
        EventValneren.Touch.TouchEnable();
        LevelCompleteCallScript.GetInstance.LevelCompleteFun();

    
    }

    int[] Num = new int[40];
    /// <summary>
    /// Rejection shuffle into Num: a permutation of 0..High, here 0..39. Low is not read.
    /// </summary>
    void GenerateRandom(int Low, int High)
    {
        for (int i = 0; i < High + 1; ++i)
        {
            bool isNewNumber = false;

            do
            {
                isNewNumber = true;
                Num[i] = Random.Range(0, High + 1);

                for (int j = 0; isNewNumber && j < i; j++)
                {
                    if (Num[i] == Num[j])
                        isNewNumber = false;
                }

            }
            while (!isNewNumber);
        }
    }

    int[] Num1 = new int[40];
    /// <summary>
    /// Same shuffle as GenerateRandom but into Num1, so the red set gets its own order.
    /// </summary>
    void GenerateRandom1(int Low, int High)
    {
        for (int i = 0; i < High + 1; ++i)
        {
            bool isNewNumber = false;

            do
            {
                isNewNumber = true;
                Num1[i] = Random.Range(0, High + 1);

                for (int j = 0; isNewNumber && j < i; j++)
                {
                    if (Num1[i] == Num1[j])
                        isNewNumber = false;
                }

            }
            while (!isNewNumber);
        }
    }
}
