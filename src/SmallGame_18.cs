/*
 * Runs a swap puzzle in which six draggable buttons are shuffled across six slot parents, and each
 * must end up under the same parent as its matching S18_Obj. Start records the buttons' local
 * positions and GenerateRandom deals the buttons into slots. Update drives press, drag and release
 * through SelectedObj and StartPosition, and a drop on another button swaps the two buttons'
 * parents. CheckLevelCompleteFun runs after each swap tween, and when all six match it locks the
 * buttons and starts LevelComplete.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;
public class SmallGame_18 : MonoBehaviour {

	// Use this for initialization
	int [] Num = new int[10];
	/// <summary>
	/// These are the buttons' starting local positions, which GenerateRandom reuses as the six slot
	/// positions.
	/// </summary>
	Vector3 [] Position = new Vector3[6];
	int checkComplete;
	int SelectedObj;
	Vector3 StartPosition;
	void Start () {
		checkComplete = 0;
		SelectedObj = -1;
		for(int i= 0 ; i <6;i++)
			Position[i] = GameObject.Find("S18_Button"+(i+1)).GetComponent<RectTransform>().transform.localPosition;
		GenerateRandom(0,5);
	}
	
	// Update is called once per frame
	void Update () {
		Vector2 RayPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        RaycastHit2D Hit = Physics2D.Raycast(RayPos, Vector2.zero);
		if(Input.GetMouseButtonDown(0))
		{
			   if (Hit.collider != null)
            {
				 for (int i = 0; i < 6; i++)
                {
					// The SelectedObj == -1 test ignores new presses until a pending tween has
					// finished and cleared the selection.
					if (Hit.collider.gameObject.name == "S18_Button" + (i + 1) && SelectedObj == -1)
                    {
                        SelectedObj = i;
						HelperClass.GetInstance.CommonButtonTapSound();
						StartPosition = Hit.collider.gameObject.GetComponent<RectTransform>().transform.localPosition;
						// Turning off the dragged button's collider lets the release raycast find
						// what lies beneath it rather than the button itself.
						Hit.collider.gameObject.GetComponent<BoxCollider2D>().enabled = false;
					}
				 }
			}

		}
		else if(Input.GetMouseButton(0))
		{
			if(SelectedObj != -1)
			{
				GameObject.Find("S18_Button"+(SelectedObj+1)).GetComponent<RectTransform>().transform.position = RayPos;
			}
		}
		else if(Input.GetMouseButtonUp(0))
		{
			if(SelectedObj != -1)
			{
				if(Hit.collider != null)
				{
					for (int i = 0; i < 6; i++)
					{
						if (Hit.collider.gameObject.name == "S18_Button" + (i + 1))
						{
							HelperClass.GetInstance.SwipeSound();
							GameObject ob =GameObject.Find("S18_Button"+(SelectedObj+1)).transform.parent.gameObject;
							// SetParent with worldPositionStays false keeps local positions. The
							// dragged button takes the hit button's local offset, and the hit
							// button tweens to the dragged one's StartPosition.
							GameObject.Find("S18_Button"+(SelectedObj+1)).transform.SetParent( Hit.collider.gameObject.transform.parent,false);
							Hit.collider.gameObject.transform.SetParent(ob.transform,false);
							GameObject.Find("S18_Button"+(SelectedObj+1)).GetComponent<RectTransform>().transform.localPosition =  Hit.collider.gameObject.GetComponent<RectTransform>().transform.localPosition;

							GameObject.Find("S18_Button"+(SelectedObj+1)).GetComponent<BoxCollider2D>().enabled = true;
							    Sequence mySequence = DOTween.Sequence();
							mySequence.Append(Hit.collider.gameObject.GetComponent<RectTransform>().transform.DOLocalMove(StartPosition,0.5f)).OnComplete(() => {
								SelectedObj = -1;
							CheckLevelCompleteFun();
							});
						}
					} 
				}
				else {
					HelperClass.GetInstance.SwipeSound();
					 Sequence mySequence = DOTween.Sequence();
							mySequence.Append(GameObject.Find("S18_Button"+(SelectedObj+1)).GetComponent<RectTransform>().transform.DOLocalMove(StartPosition,0.5f)).OnComplete(() => {
							GameObject.Find("S18_Button"+(SelectedObj+1)).GetComponent<BoxCollider2D>().enabled = true;
								SelectedObj = -1;
							});
				}
			}
		}

		
      
	}
    void CheckLevelCompleteFun()
    {
        checkComplete = 0;
        for (int i = 0; i < 6; i++)
        {
            // A button counts when its parent has the same name as its object's parent.
            if (GameObject.Find("S18_Obj" + (i + 1)).transform.parent.name == GameObject.Find("S18_Button" + (i + 1)).transform.parent.name)
            {
                checkComplete++;
            }
        }
        Debug.Log(checkComplete);
        if (checkComplete == 6)
        {
            for (int i = 0; i < 6; i++)
            {
                GameObject.Find("S18_Button" + (i + 1)).GetComponent<Button>().interactable = false;
            }
            StartCoroutine(LevelComplete());
        }
    }

    IEnumerator LevelComplete()
    {
        Debug.Log("Level Complete");
        EventValneren.Touch.TouchDisable();
        yield return new WaitForSeconds(1);
        EventValneren.Touch.TouchEnable();
        LevelCompleteCallScript.GetInstance.LevelCompleteFun();
    }
    void GenerateRandom(int Low,int High)
    {
        for (int i = 0; i < High + 1; i++)
        {
			bool isNewNumber = false;
			do {
				isNewNumber = true;
				// A draw that repeats an earlier Num entry is drawn again, so the result is a
				// permutation of 0 to High. For example, draws of 3 and then 3 and 1 put button 1
				// in S18_G4 and button 2 in S18_G2 at Position[1].
				Num[i] = Random.Range(0,High+1);
				for (int j = 0; isNewNumber && j < i; j++) {
					isNewNumber = Num[i] != Num[j];
				}
			} while(!isNewNumber);

			GameObject.Find("S18_Button" + (i + 1)).transform.SetParent(GameObject.Find("S18_G" + (Num[i]+1)).transform, false);
			GameObject.Find("S18_Button" + (i + 1)).GetComponent<RectTransform>().transform.localPosition = Position[Num[i]];
        }
    }
}
