/*
 * Each time the loading screen enables, the car is reset to the right and slides left across it
 * over three seconds.
 */
using DG.Tweening;
using UnityEngine;

public class CarLoadingScreen : MonoBehaviour {
    private void OnEnable()
    {
        GameObject.Find("Loading_Car").GetComponent<RectTransform>().transform.localPosition = new Vector3(534, -80.49533f, 0);
        Sequence mySequence = DOTween.Sequence();
        mySequence.Append(GameObject.Find("Loading_Car").transform.DOLocalMove(new Vector3(-740, -80.49533f, 0), 3f));
    }
}
