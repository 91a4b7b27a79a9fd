/*
 * Shows a level's intro character. On enable it hides all five character objects and parks them
 * off screen at the left. It then reads PlayArea.GetInstance.WhichLevel and, for the listed
 * levels, activates one character, slides it 540 units right over one second, and writes that
 * character's line into the Main_Character_TextBG label. Each character index appears for two
 * levels; for any other level all five stay hidden and the label text is left unchanged.
 */
using UnityEngine;
using DG.Tweening;

public class CharacterScript : MonoBehaviour
{
    /// <summary>
    /// The loop below always indexes 0 to 4, so an array set in the inspector must keep at least
    /// five entries.
    /// </summary>
    public GameObject[] Character = new GameObject[5];

    void OnEnable()
    {
        for (int index = 0; index < 5; index++)
        {
            Character[index].SetActive(false);
            // Resetting to -900 on every enable gives each tween the same start; without it the
            // relative move below would add 540 each time the screen reopened.
            Character[index].GetComponent<RectTransform>().transform.localPosition = new Vector3(-900, -175, 0);
        }

        // Levels 1 and 18 use index 0, 3 and 22 use index 1, 6 and 28 use index 2, 9 and 29 use
        // index 3, and 11 and 37 use index 4.
        switch (PlayArea.GetInstance.WhichLevel)
        {
            case 1: // Rihaanna
                Character[0].SetActive(true);
                Sequence mySequence0 = DOTween.Sequence();
                // The destination is read from the position just reset, so x goes from -900 to
                // -360.
                mySequence0.Append(Character[0].transform.DOLocalMove(Character[0].GetComponent<RectTransform>().transform.localPosition + new Vector3(540, 0, 0), 1f));
                // GameObject.Find only returns active objects, so the text label must be active
                // when this runs.
                GameObject.Find("Main_Character_TextBG").GetComponentInChildren<UnityEngine.UI.Text>().text = "Hello, I am special agent Rihaanna from C.I.D.X.\n There is a dead body found here...\n You have to help me in founding the clues related to this murder...";
                break;
            case 3: // Alex
                Character[1].SetActive(true);
                Sequence mySequence1 = DOTween.Sequence();
                mySequence1.Append(Character[1].transform.DOLocalMove(Character[1].GetComponent<RectTransform>().transform.localPosition + new Vector3(540, 0, 0), 1f));
                GameObject.Find("Main_Character_TextBG").GetComponentInChildren<UnityEngine.UI.Text>().text = "Hey, I'm agent Alex from Special Branch.\n I think this person was murdered by someone.\n You have to help me in founding the clues related to this murder...";
                break;
            case 6: // Mike
                Character[2].SetActive(true);
                Sequence mySequence2 = DOTween.Sequence();
                mySequence2.Append(Character[2].transform.DOLocalMove(Character[2].GetComponent<RectTransform>().transform.localPosition + new Vector3(540, 0, 0), 1f));
                GameObject.Find("Main_Character_TextBG").GetComponentInChildren<UnityEngine.UI.Text>().text = "Hello, I am head officer from Wakanda.\n Here are some hidden clue of the murderer.\n You have to help me in founding the clues related to this murder...";
                break;
            case 9: // Scarlet
                Character[3].SetActive(true);
                Sequence mySequence3 = DOTween.Sequence();
                mySequence3.Append(Character[3].transform.DOLocalMove(Character[3].GetComponent<RectTransform>().transform.localPosition + new Vector3(540, 0, 0), 1f));
                GameObject.Find("Main_Character_TextBG").GetComponentInChildren<UnityEngine.UI.Text>().text = "Hey, I am agent Scarlet from Special Crime Branch.\n I have come here to solve this murder case.\n You have to help me in founding the clues related to this murder...";
                break;
            case 11: // Spar Row
                Character[4].SetActive(true);
                Sequence mySequence4 = DOTween.Sequence();
                mySequence4.Append(Character[4].transform.DOLocalMove(Character[4].GetComponent<RectTransform>().transform.localPosition + new Vector3(540, 0, 0), 1f));
                GameObject.Find("Main_Character_TextBG").GetComponentInChildren<UnityEngine.UI.Text>().text = "Hello, I am Special agent Black Sperrow from S.H.I.E.L.D.X.\n This case is handled to me.\n You have to help me in founding the clues related to this murder...";
                break;
            // Same character as level 1, with slightly different intro wording.
            case 18: // Rihaanna
                Character[0].SetActive(true);
                Sequence mySequence5 = DOTween.Sequence();
                mySequence5.Append(Character[0].transform.DOLocalMove(Character[0].GetComponent<RectTransform>().transform.localPosition + new Vector3(540, 0, 0), 1f));
                GameObject.Find("Main_Character_TextBG").GetComponentInChildren<UnityEngine.UI.Text>().text = "Hello, I am Rihanna from C.I.D.X.\n There is a dead body found here...\n You have to help me in founding the clues related to this murder...";
                break;
            case 22: // Alex
                Character[1].SetActive(true);
                Sequence mySequence6 = DOTween.Sequence();
                mySequence6.Append(Character[1].transform.DOLocalMove(Character[1].GetComponent<RectTransform>().transform.localPosition + new Vector3(540, 0, 0), 1f));
                GameObject.Find("Main_Character_TextBG").GetComponentInChildren<UnityEngine.UI.Text>().text = "Hey, I'm agent Alex from Special Branch.\n I think this person was murdered by someone.\n You have to help me in founding the clues related to this murder...";
                break;
            case 28: // Mike
                Character[2].SetActive(true);
                Sequence mySequence7 = DOTween.Sequence();
                mySequence7.Append(Character[2].transform.DOLocalMove(Character[2].GetComponent<RectTransform>().transform.localPosition + new Vector3(540, 0, 0), 1f));
                GameObject.Find("Main_Character_TextBG").GetComponentInChildren<UnityEngine.UI.Text>().text = "Hello, I am head officer from Wakanda.\n Here are some hidden clue of the murderer.\n You have to help me in founding the clues related to this murder...";
                break;
            // Same character as level 9, but the text describes a different objective.
            case 29: // Scarlet - Zombie
                Character[3].SetActive(true);
                Sequence mySequence8 = DOTween.Sequence();
                mySequence8.Append(Character[3].transform.DOLocalMove(Character[3].GetComponent<RectTransform>().transform.localPosition + new Vector3(540, 0, 0), 1f));
                GameObject.Find("Main_Character_TextBG").GetComponentInChildren<UnityEngine.UI.Text>().text = "Hey, I am agent Scarlet from Special Crime Branch.\n Here are two ZOMBIES are found.\n You have to help me in killing these two ZOMBIES...";
                break;
            case 37: // Spar Row
                Character[4].SetActive(true);
                Sequence mySequence9 = DOTween.Sequence();
                mySequence9.Append(Character[4].transform.DOLocalMove(Character[4].GetComponent<RectTransform>().transform.localPosition + new Vector3(540, 0, 0), 1f));
                GameObject.Find("Main_Character_TextBG").GetComponentInChildren<UnityEngine.UI.Text>().text = "Hello, I am Special agent Black Sperrow from S.H.I.E.L.D.X.\n This case is handled to me.\n You have to help me in founding the clues related to this murder...";
                break;
        }
    }
}
