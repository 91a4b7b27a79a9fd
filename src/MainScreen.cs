/*
 * Runs the main menu. On enable it requests a bottom banner ad, arms the back key with a 1.5
 * argument, enables touch and starts an endless back-and-forth rotation of the spinner button.
 * Each frame, Update hit-tests the pointer against 2D colliders and picks play, bonus spinner or
 * store by the hit object's name, or handles Escape by opening the exit screen. Each tap disables
 * touch, plays a sound and runs a press-and-release scale tween, and the screen change waits for
 * that tween's completion callback. The shared HelperClass.isPopup flag and the touch gate block
 * input while a popup or transition is showing.
 */
using DG.Tweening;
using UnityEngine;
public class MainScreen : MonoBehaviour
{
    void OnEnable()
    {
        ValnerenAds.AdMob.getInstance.RequestBanner(ValnerenAds.AdMob.AdMobBannerPos.Bottom);


        EventValneren.BackKey.BackKeyPending(1.5f);
        EventValneren.Touch.TouchEnable();

        // With -1 loops and Yoyo, the button turns to 180 degrees over 4 seconds, turns back, and
        // repeats for as long as the object lives.
        DOTween.Sequence().Append(GameObject.Find("Main_SpinnerButton").transform.DORotate(new Vector3(0, 0, 180), 4f)).SetLoops(-1, LoopType.Yoyo);
    }


    void Update()
    {
        // Every tap below turns touch off, so this gate drops further clicks until another screen
        // turns it back on.
        if (!EventValneren.Touch.TouchIsWorking())
            return;

        if (HelperClass.GetInstance.isPopup)
            return;
        if (UserProfile.isSlider) return;

        Vector2 curPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // A ray with zero direction acts as a point test, so it finds only a collider lying under
        // the pointer.
        RaycastHit2D hit = Physics2D.Raycast(curPos, Vector2.zero);

        if (Input.GetKey(KeyCode.Escape))
        {
            // Setting isPopup makes the early return above fire on later frames, so holding Escape
            // opens the exit screen once rather than every frame.
            HelperClass.GetInstance.isPopup = true;
            EventValneren.BackKey.BackKeyDisable();
            OnCloseButtonClick();
        }

        else if (Input.GetMouseButtonDown(0) && hit.collider != null)
        {
            if (hit.collider.gameObject.name == "Main_PlayBtn")
            {
                EventValneren.Touch.TouchDisable();
                HelperClass.GetInstance.ButtonTapSound();
                // Shrinks by 0.1 on each axis, for example 0.7 to 0.6 over 0.3 seconds, then
                // settles at 0.7 in 0.2 seconds; the scene swap starts only after both steps end.
                DOTween.Sequence().Append(hit.collider.gameObject.transform.DOScale(hit.collider.gameObject.transform.localScale - new Vector3(0.1f, 0.1f, 0.1f), 0.3f))
                                  .Append(hit.collider.gameObject.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.2f))
                                  .OnComplete(delegate ()
                                  {
                                      SceneSwapFun();
                                  });
            }
            else if (hit.collider.gameObject.name == "Main_SpinnerButton")
            {
                EventValneren.Touch.TouchDisable();
                HelperClass.GetInstance.ButtonTapSound();
                DOTween.Sequence().Append(hit.collider.gameObject.transform.DOScale(hit.collider.gameObject.transform.localScale - new Vector3(0.1f, 0.1f, 0.1f), 0.3f))
                                  .Append(hit.collider.gameObject.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f))
                                  .OnComplete(delegate ()
                                  {
                                      ValnerenAds.AdMob.getInstance.HideBannerAds();
                                      // isPopup is raised before the bonus screen opens, so this
                                      // Update ignores taps that land behind it.
                                      HelperClass.GetInstance.isPopup = true;
                                      HelperClass.GetInstance.BonusScreenCallFunMain();
                                  });
            }
            else if (hit.collider.gameObject.name == "Main_StoreBtn")
            {
                EventValneren.Touch.TouchDisable();
                HelperClass.GetInstance.ButtonTapSound();
                DOTween.Sequence().Append(hit.collider.gameObject.transform.DOScale(hit.collider.gameObject.transform.localScale - new Vector3(0.1f, 0.1f, 0.1f), 0.3f))
                                 .Append(hit.collider.gameObject.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f))
                                 .OnComplete(delegate ()
                                 {
                                     ValnerenAds.AdMob.getInstance.HideBannerAds();
                                     HelperClass.GetInstance.StoreScreenFun();
                                 });
            }
        }
    }


    /// <summary>
    /// Hides the banner before asking HelperClass to swap scenes, so the banner does not stay on
    /// screen over the next scene.
    /// </summary>
    private void SceneSwapFun()
    {
        ValnerenAds.AdMob.getInstance.HideBannerAds();
        HelperClass.GetInstance.MainSceneSwap();
    }

    /// <summary>
    /// Public, so it can also be bound to a UI button; it leaves isPopup as set, so menu input
    /// stays blocked while the exit screen is open.
    /// </summary>
    public void OnCloseButtonClick()
    {
        ValnerenAds.AdMob.getInstance.HideBannerAds();
        HelperClass.GetInstance.exitScreen.SetActive(true);
    }
}
