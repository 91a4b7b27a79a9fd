/*
 * Plays the loading screen intro each time it is enabled. OnEnable first puts the doors, the
 * button and three panels back at fixed start positions and scales, since earlier runs leave them
 * moved. A pulse on the button runs first, and its OnComplete starts the rest at once: the doors
 * slide apart, the panels shrink into place, then each panel flies off after its own delay.
 */
using DG.Tweening;
using UnityEngine;

public class LoadingScreen2 : MonoBehaviour {

	private void OnEnable()
	{
		GameObject.Find ("LoadingLeftDoor").GetComponent<RectTransform>().transform.localPosition = new Vector3 (-284f, 0f, 0f);
		GameObject.Find ("LoadingRightDoor").GetComponent<RectTransform>().transform.localPosition = new Vector3 (285f, 0f, 0f);

		GameObject.Find("LoadingButton").GetComponent<RectTransform>().transform.localPosition = new Vector3(0f, 0f, 0f);
		// The button is reset to scale 1 before the pulse, because the pulse targets are read from
		// this scale when the sequence is built.
		GameObject.Find("LoadingButton").GetComponent<RectTransform>().transform.localScale = new Vector3(1f, 1f, 1f);

		// The panels start at three times their size so the later shrink to 0.9 zooms them in from
		// above.
		GameObject.Find ("LoadingPanel1").GetComponent<RectTransform>().transform.localScale= new Vector3 (3f, 3f, 3f);
		GameObject.Find ("LoadingPanel2").GetComponent<RectTransform>().transform.localScale=new Vector3 (3f, 3f, 3f);
		GameObject.Find ("LoadingPanel3").GetComponent<RectTransform>().transform.localScale=new Vector3 (3f, 3f, 3f);

		for (int i = 0; i < 3; i++) {
			GameObject.Find ("LoadingPanel" + (i + 1)).GetComponent<RectTransform>().transform.localPosition = new Vector3 (0f, 0f, 0f);
		}



		// Every target is computed from scale 1 when the sequence is built, so the pulse goes 1.2,
		// 0.9, 1.2 and then 0, each step 0.2 seconds, ending 0.8 seconds after enable.
		DOTween.Sequence ()
			.Append (GameObject.Find ("LoadingButton").GetComponent<RectTransform>().transform.DOScale (GameObject.Find ("LoadingButton").GetComponent<RectTransform>().transform.localScale + new Vector3 (0.2f, 0.2f, 0.2f), 0.2f))
			.Append (GameObject.Find ("LoadingButton").GetComponent<RectTransform>().transform.DOScale (GameObject.Find ("LoadingButton").GetComponent<RectTransform>().transform.localScale - new Vector3 (0.1f, 0.1f, 0.1f), 0.2f))
			.Append (GameObject.Find ("LoadingButton").GetComponent<RectTransform>().transform.DOScale (GameObject.Find ("LoadingButton").GetComponent<RectTransform>().transform.localScale + new Vector3 (0.2f, 0.2f, 0.2f), 0.2f))
			.Append (GameObject.Find ("LoadingButton").GetComponent<RectTransform>().transform.DOScale (new Vector3 (0f, 0f, 0f), 0.2f))

			.OnComplete (() => {
				// Each door slides 600 units outward over one second: the left from -284 to -884,
				// the right from 285 to 885.
				DOTween.Sequence ()
					.Append (GameObject.Find ("LoadingLeftDoor").transform.DOLocalMove (GameObject.Find ("LoadingLeftDoor").GetComponent<RectTransform>().transform.localPosition - new Vector3 (600f, 0f, 0f), 1f, false));
				DOTween.Sequence ()
					.Append (GameObject.Find ("LoadingRightDoor").transform.DOLocalMove (GameObject.Find ("LoadingRightDoor").GetComponent<RectTransform>().transform.localPosition + new Vector3 (600f, 0f, 0f), 1f, false));

				// Each panel shrinks from 3 to 0.9 in one second, overshoots to 1.2 and settles at
				// 1, taking 1.8 seconds in total.
				DOTween.Sequence ()
					.Append (GameObject.Find ("LoadingPanel3").transform.DOScale (new Vector3 (0.9f, 0.9f, 0.9f), 1f))
					.Append (GameObject.Find ("LoadingPanel3").transform.DOScale (new Vector3 (1.2f, 1.2f, 1.2f), 0.4f))
					.Append (GameObject.Find ("LoadingPanel3").transform.DOScale (new Vector3 (1f, 1f, 1f), 0.4f));
				DOTween.Sequence ()
					.Append (GameObject.Find ("LoadingPanel2").transform.DOScale (new Vector3 (0.9f, 0.9f, 0.9f), 1f))
					.Append (GameObject.Find ("LoadingPanel2").transform.DOScale (new Vector3 (1.2f, 1.2f, 1.2f), 0.4f))
					.Append (GameObject.Find ("LoadingPanel2").transform.DOScale (new Vector3 (1f, 1f, 1f), 0.4f));
				DOTween.Sequence ()
					.Append (GameObject.Find ("LoadingPanel1").transform.DOScale (new Vector3 (0.9f, 0.9f, 0.9f), 1f))
					.Append (GameObject.Find ("LoadingPanel1").transform.DOScale (new Vector3 (1.2f, 1.2f, 1.2f), 0.4f))
					.Append (GameObject.Find ("LoadingPanel1").transform.DOScale (new Vector3 (1f, 1f, 1f), 0.4f));

				// Delays of 1.8, 2 and 2.2 seconds send Panel2, then Panel1, then Panel3 away one
				// after another, the first starting just as the scale tweens end.
				DOTween.Sequence ()
					.AppendInterval (2.2f)
					.Append (GameObject.Find ("LoadingPanel3").transform.DOLocalMove (GameObject.Find ("LoadingPanel3").GetComponent<RectTransform>().transform.localPosition - new Vector3 (1600f, 0f, 0f), 0.5f, false));
				DOTween.Sequence ()
					.AppendInterval (2f)
					.Append (GameObject.Find ("LoadingPanel1").transform.DOLocalMove (GameObject.Find ("LoadingPanel3").GetComponent<RectTransform>().transform.localPosition - new Vector3 (-1757, -460f, 0f), 0.5f, false));
				DOTween.Sequence ()
					.AppendInterval (1.8f)
					.Append (GameObject.Find ("LoadingPanel2").transform.DOLocalMove (GameObject.Find ("LoadingPanel3").GetComponent<RectTransform>().transform.localPosition - new Vector3 (1757f, -460f, 0f), 0.5f, false));


		
			});

	}
}
