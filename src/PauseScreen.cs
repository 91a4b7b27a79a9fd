/*
 * Handles the pause popup shown over the play area. Enabling it turns touch on, and Update
 * hit-tests taps by collider name. Each of the three buttons disables touch, plays a sound and
 * runs a shrink-then-restore scale tween whose completion calls the matching public handler. Every
 * handler hides the banner and clears the shared isPopup flag. Resume then hides the popup and
 * restarts the PlayArea timer, restart passes control to HelperClass, and exit destroys the
 * current level and returns to the level screen.
 */
using DG.Tweening;
using UnityEngine;


public class PauseScreen : MonoBehaviour
{
    void OnEnable()
    {
        EventValneren.Touch.TouchEnable();
    }
    // Update is called once per frame

    void Update()
    {
        // Each tap turns touch off, so only one button action runs at a time; the resume and
        // restart handlers turn it back on.
        if (!EventValneren.Touch.TouchIsWorking())
            return;

        Vector2 curPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // A zero-direction ray works as a point test that reports only the collider under the
        // pointer.
        RaycastHit2D hit = Physics2D.Raycast(curPos, Vector2.zero);

        if (Input.GetMouseButtonDown(0) && hit.collider != null)
        {
            if (hit.collider.gameObject.name == "Pause_Resume")
            {
                HelperClass.GetInstance.ButtonTapSound();
                EventValneren.Touch.TouchDisable();
                // Scale drops by 0.1 per axis over 0.3 seconds and returns to 1 over 0.2 seconds,
                // for example 1 to 0.9 to 1, and the action runs only after that.
                DOTween.Sequence().Append(hit.collider.gameObject.transform.DOScale(hit.collider.gameObject.transform.localScale - new Vector3(0.1f, 0.1f, 0.1f), 0.3f))
                                    .Append(hit.collider.gameObject.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f))
                                  .OnComplete(delegate ()
                                  {
                                      OnResumeButtonClick();
                                  });
            }
            else if (hit.collider.gameObject.name == "Pause_Restart")
            {
                HelperClass.GetInstance.ButtonTapSound();
                EventValneren.Touch.TouchDisable();
                DOTween.Sequence().Append(hit.collider.gameObject.transform.DOScale(hit.collider.gameObject.transform.localScale - new Vector3(0.1f, 0.1f, 0.1f), 0.3f))
                                 .Append(hit.collider.gameObject.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f))
                                 .OnComplete(delegate ()
                                 {
                                     OnRestartButtonClick();
                                 });
            }
            else if (hit.collider.gameObject.name == "Pause_Levels")
            {
                HelperClass.GetInstance.ButtonTapSound();
                EventValneren.Touch.TouchDisable();
                DOTween.Sequence().Append(hit.collider.gameObject.transform.DOScale(hit.collider.gameObject.transform.localScale - new Vector3(0.1f, 0.1f, 0.1f), 0.3f))
                                 .Append(hit.collider.gameObject.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f))
                                 .OnComplete(delegate ()
                                 {
                                     OnExitButtonClick();
                                 });
            }
        }
    }
    public void OnResumeButtonClick()
    {
        ValnerenAds.AdMob.getInstance.HideBannerAds();
        // Clearing isPopup lets other screens that check the flag take input again once the game
        // resumes.
        HelperClass.GetInstance.isPopup = false;
        EventValneren.BackKey.BackKeyEnable();
        EventValneren.Touch.TouchEnable();

        HelperClass.GetInstance.pauseScreen.SetActive(false);
        // Restarts the once-per-second TimerFun call on PlayArea after a 1 second delay, which
        // resumes the level timer.
        PlayArea.GetInstance.InvokeRepeating("TimerFun", 1f, 1f);

    }
    public void OnRestartButtonClick()
    {
        ValnerenAds.AdMob.getInstance.HideBannerAds();
        EventValneren.BackKey.BackKeyEnable();
        EventValneren.Touch.TouchEnable();

        // The back key and touch are turned back on before HelperClass performs the restart, so
        // the restarted level accepts input.
        HelperClass.GetInstance.isPopup = false;
        HelperClass.GetInstance.PauseRestartClick();
    }
    public void OnExitButtonClick()
    {
        ValnerenAds.AdMob.getInstance.HideBannerAds();
        HelperClass.GetInstance.isPopup = false;
        // The level instance is destroyed rather than hidden; then the play area and the popup are
        // switched off and the level screen is shown.
        Destroy(PlayArea.GetInstance.CurrentLevel);
        HelperClass.GetInstance.playArea.SetActive(false);
        HelperClass.GetInstance.pauseScreen.SetActive(false);
        HelperClass.GetInstance.levelScreen.SetActive(true);
    }
}
