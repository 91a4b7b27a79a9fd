/*
 * Runs a drag-to-target puzzle in which eight buttons, shuffled among their own starting
 * positions, are each dropped onto a matching S19_Obj. A press selects a button and enables its
 * object's collider, and dragging moves the button. Release either consumes the pair with a
 * scale-out tween or tweens the button back and restores both colliders. Each consumed pair raises
 * checkComplete, and at eight LevelComplete hands off after a one-second touch lock.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;
public class SmallGame_19 : MonoBehaviour {

	// Use this for initialization
	int [] Num = new int[20];
	Vector3 [] Position = new Vector3[8];
	int checkComplete;
	int SelectedObj;
	Vector3 StartPosition;
	void Start () {
		checkComplete = 0;
		SelectedObj = -1;
		for(int i= 0 ; i <8;i++)
			Position[i] = GameObject.Find("S19_Button"+(i+1)).GetComponent<RectTransform>().transform.localPosition;
		GenerateRandom(0,7);
	}
	
	// Update is called once per frame
	void Update () {
		Vector2 RayPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        RaycastHit2D Hit = Physics2D.Raycast(RayPos, Vector2.zero);
		if(Input.GetMouseButtonDown(0))
		{
			   if (Hit.collider != null)
            {
				 for (int i = 0; i < 8; i++)
                {
					if (Hit.collider.gameObject.name == "S19_Button" + (i + 1) && SelectedObj == -1)
                    {
                        SelectedObj = i;
						HelperClass.GetInstance.CommonButtonTapSound();
						StartPosition = Hit.collider.gameObject.GetComponent<RectTransform>().transform.localPosition;
						// With the button's collider off, the release raycast sees what is under
						// it. Turning on the matching object's collider makes that object hittable
						// as a drop target.
						Hit.collider.gameObject.GetComponent<BoxCollider2D>().enabled = false;
						GameObject.Find("S19_Obj"+(SelectedObj+1)).GetComponent<BoxCollider2D>().enabled = true;
					}
				 }
			}

		}
		else if(Input.GetMouseButton(0))
		{
			if(SelectedObj != -1)
			{
				GameObject.Find("S19_Button"+(SelectedObj+1)).GetComponent<RectTransform>().transform.position = RayPos;
			}
		}
		else if(Input.GetMouseButtonUp(0))
		{
			if(SelectedObj != -1)
			{
				if(Hit.collider != null)
				{
					for (int i = 0; i < 8; i++)
					{
						if (Hit.collider.gameObject.name == "S19_Obj" + (i + 1))
						{
							// On a drop onto an object, the button is hidden at once. The object
							// then grows by 0.5 in x and y over 0.2 s and shrinks to zero over 0.5
							// s before it is destroyed and counted.
							GameObject.Find("S19_Button"+(SelectedObj+1)).SetActive(false);
							HelperClass.GetInstance.CorrectButtonSound();
							Sequence mySequence = DOTween.Sequence();
							mySequence.Append(GameObject.Find("S19_Obj"+(SelectedObj+1)).transform.DOScale(GameObject.Find("S19_Obj"+(SelectedObj+1)).transform.localScale + new Vector3(0.5f,0.5f,0),.2f)).Append(GameObject.Find("S19_Obj"+(SelectedObj+1)).transform.DOScale(new Vector3(0,0,0),0.5f))
							.OnComplete(() => {
							Destroy(Hit.collider.gameObject);
							checkComplete++;
							CheckLevelCompleteFun();
							// SelectedObj is cleared only when the tween ends, so presses are
							// ignored while it plays.
							SelectedObj = -1;
							});

						}
						else if (Hit.collider.gameObject.name == "S19_Button" + (i + 1))
						{
							HelperClass.GetInstance.SwipeSound();
							Sequence mySequence = DOTween.Sequence();
							mySequence.Append(GameObject.Find("S19_Button"+(SelectedObj+1)).GetComponent<RectTransform>().transform.DOLocalMove(StartPosition,0.5f)).OnComplete(() => {
							// A drop on another button, or on nothing, returns the dragged button
							// to StartPosition in 0.5 s. Only then is its collider restored and
							// its object's collider switched off again.
							GameObject.Find("S19_Button"+(SelectedObj+1)).GetComponent<BoxCollider2D>().enabled = true;
							GameObject.Find("S19_Obj"+(SelectedObj+1)).GetComponent<BoxCollider2D>().enabled = false;
								SelectedObj = -1;
							});
						}
					} 
				}
				else {
					HelperClass.GetInstance.SwipeSound();
					 Sequence mySequence = DOTween.Sequence();
							mySequence.Append(GameObject.Find("S19_Button"+(SelectedObj+1)).GetComponent<RectTransform>().transform.DOLocalMove(StartPosition,0.5f)).OnComplete(() => {
							GameObject.Find("S19_Button"+(SelectedObj+1)).GetComponent<BoxCollider2D>().enabled = true;
							GameObject.Find("S19_Obj"+(SelectedObj+1)).GetComponent<BoxCollider2D>().enabled = false;
								SelectedObj = -1;
							});
				}
			}
		}

		
      
	}
    void CheckLevelCompleteFun()
    {
    
        Debug.Log(checkComplete);
        // This is called after each count increase, and the eighth call starts LevelComplete.
        if (checkComplete == 8)
        {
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
				Num[i] = Random.Range(0,High+1);
				for (int j = 0; isNewNumber && j < i; j++) {
					isNewNumber = Num[i] != Num[j];
				}
			} while(!isNewNumber);


			// Buttons keep their parents. Button i+1 moves to Position[Num[i]], the start spot of
			// button Num[i]+1, so the eight positions are permuted.
			GameObject.Find("S19_Button" + (i + 1)).GetComponent<RectTransform>().transform.localPosition = Position[Num[i]];
        }
    }
}
