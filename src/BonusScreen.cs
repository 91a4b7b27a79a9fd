/*
 * Runs a bonus prize wheel. On enable it loads the stored spin and coin counts from PlayerPrefs
 * into counters and labels. A tap on the spinner button plays a short press tween and then calls
 * TurnWheel, which picks one of eight 45-degree sectors and sets a target five turns past it.
 * Update eases the wheel to that target over five seconds, then reduces the target to a remainder
 * angle that GiveAwardByAngle maps to a coin or spin reward before calling one of four ad classes
 * in rotation. Coin changes count up on the label through UpdateCoinsAmount.
 */
using DG.Tweening;
using ValnerenAds;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class BonusScreen : MonoBehaviour
{
    /// <summary>
    /// True from TurnWheel until Update finishes the spin; while it is set, both buttons are locked
    /// and the wheel is rotated every frame.
    /// </summary>
    private bool _isStarted = false;

    private int TurnCost = 2;

    private float[] _sectorsAngles;
    /// <summary>
    /// Target rotation in degrees, set only by TurnWheel and always negative, so every spin turns
    /// the same way.
    /// </summary>
    private float _finalAngle = 0;
    /// <summary>
    /// Angle the spin is interpolated from; after a spin it holds the final angle modulo 360, which
    /// is also the key GiveAwardByAngle switches on.
    /// </summary>
    private float _startAngle = 0;
    /// <summary>
    /// Seconds elapsed in the current spin, reset in TurnWheel and clamped at five when the spin
    /// ends.
    /// </summary>
    private float _currentLerpRotationTime;

    public GameObject TurnButton;
    public GameObject Circle;
    public Text CoinsDeltaText;
    public Text CurrentCoinsText;

    /// <summary>
    /// CurrentCoinsAmount is the stored total plus rewards won on this visit; PreviousCoinsAmount
    /// is where the label's count-up starts.
    /// </summary>
    int CurrentCoinsAmount = 0, PreviousCoinsAmount = 0;
    /// <summary>
    /// Static, so other classes can read this visit's totals; OnEnable sets the default and
    /// remaining counts to the stored total and zeroes the other three.
    /// </summary>
    public static int UserDefaultSpin = 0, UserUsedSpin = 0, UserRewardSpin = 0, UserRemainSpin = 0, UserRewardCoins = 0;

    private void Awake()
    {
    }
    private void OnEnable()
    {
        AdMob.getInstance.HideBannerAds();

        UserDefaultSpin = UserRemainSpin = PlayerPrefs.GetInt("total_spin");
        UserRewardSpin = UserUsedSpin = UserRewardCoins = 0;
        // GameObject.Find only returns active objects, so the BonusSpin and BonusRupee labels must
        // be active when this screen enables.
        GameObject.Find("BonusSpin").GetComponentInChildren<Text>().text = UserRemainSpin.ToString();
        GameObject.Find("BonusRupee").GetComponentInChildren<Text>().text = PlayerPrefs.GetString("user_rupees");

        PreviousCoinsAmount = CurrentCoinsAmount = PlayerPrefs.GetInt("user_coin");
        CurrentCoinsText.text = CurrentCoinsAmount.ToString();

        // Hides the reward label one second after the screen opens.
        StartCoroutine(HideCoinsDelta());
    }

    public void TurnWheel()
    {
        // With no spins left the call does nothing, which also covers a tap whose press tween
        // finishes after the last spin was used.
        if (UserRemainSpin > 0)
        {
            _currentLerpRotationTime = 0f;
            _sectorsAngles = new float[] { 0, 45, 90, 135, 180, 225, 270, 315 };
            var fullCircles = 5;
            var randomFinalAngle = _sectorsAngles[Random.Range(0, _sectorsAngles.Length)];
            // Example: if sector 90 is drawn, the target is -(5 * 360 + 90) = -1890, which is five
            // full turns plus 90 degrees.
            _finalAngle = -(fullCircles * 360 + randomFinalAngle);

            _isStarted = true;
            // Syncing the previous amount first means this UpdateCoinsAmount run only redraws the
            // current total; the visible count-up comes later, when RewardCoins raises
            // CurrentCoinsAmount.
            PreviousCoinsAmount = CurrentCoinsAmount;
            UserRemainSpin--;
            UserUsedSpin++;
            GameObject.Find("BonusSpin").GetComponentInChildren<Text>().text = UserRemainSpin.ToString();
            StartCoroutine(UpdateCoinsAmount());
        }
    }
    /// <summary>
    /// Index of the next ad call in AdsShowing, cycling through 0 to 3.
    /// </summary>
    int RandomAd = 0;
    void GiveAwardByAngle()
    {
        // Plays the completion sound, pays out the sector given by _startAngle, then triggers the
        // next ad in rotation.
        HelperClass.GetInstance.LevelCompleteSound();

        // 0 - 5 Coins
        // 1 - 3 Spins
        // 2 - 15 Coins
        // 3 - 00 Coins
        // 4 - 10 Coins
        // 5 - 1 Spins
        // 6 - 8 Coins
        // 7 - 0 Coins
        switch ((int)_startAngle)
        {
            case -315: //0 Cube - 5 Coins
                #region Rewarad
                ShowRewardLabelFunction("5 Coins");
                RewardCoins(5);
                #endregion

                break;
            case -270: //45 Cube - 3 Spins
                #region Rewarad
                ShowRewardLabelFunction("3 Spins");
                RewardSpins(3);
                #endregion
                break;
            case -225: // 90 Cube - 15 Coins
                #region Rewarad
                ShowRewardLabelFunction("15 Coins");
                RewardCoins(15);
                #endregion
                break;
            case -180: //   135 Cube - 0 Coins
                #region Rewarad
                ShowRewardLabelFunction("0 Coins");
                RewardCoins(0);
                #endregion
                break;
            case -135: //180 Cube - 10 Coins
                #region Rewarad
                ShowRewardLabelFunction("10 Coins");
                RewardCoins(10);
                #endregion
                break;
            case -90: //   225 Cube - 1 Spins
                #region Rewarad
                ShowRewardLabelFunction("1 Spins");
                RewardSpins(1);
                #endregion
                break;
            case -45: //270 Cube - 8 Coins
                #region Rewarad
                ShowRewardLabelFunction("8 Coins");
                RewardCoins(8);
                #endregion
                break;
            case 0: //315 Cube - 0 Coins
                #region Rewarad
                ShowRewardLabelFunction("0 Coins");
                RewardCoins(0);
                #endregion
                break;
            // Any other angle pays the same as -315.
            default: //0 Cube - 5 Coins
                #region Rewarad
                ShowRewardLabelFunction("5 Coins");
                RewardCoins(5);
                #endregion
                break;
        }

        AdsShowing();
    }

    private void Update()
    {
        // During a spin both buttons are disabled and dimmed, so the player can neither start
        // another spin nor leave.
        if (_isStarted)
        {
            TurnButton.GetComponent<BoxCollider2D>().enabled = false;
            TurnButton.GetComponent<Image>().color = new Color(255, 255, 255, 0.5f);
            GameObject.Find("SpinnerCloseButton").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.Find("SpinnerCloseButton").GetComponent<Image>().color = new Color(255, 255, 255, 0.5f);
        }
        else
        {
            // When idle with no spins left, only the close button stays usable.
            if (UserRemainSpin == 0)
            {
                TurnButton.GetComponent<BoxCollider2D>().enabled = false;
                TurnButton.GetComponent<Image>().color = new Color(255, 255, 255, 0.5f);
                GameObject.Find("SpinnerCloseButton").GetComponent<BoxCollider2D>().enabled = true;
                GameObject.Find("SpinnerCloseButton").GetComponent<Image>().color = new Color(255, 255, 255, 1.0f);
            }
            else
            {
                TurnButton.GetComponent<BoxCollider2D>().enabled = true;
                TurnButton.GetComponent<Image>().color = new Color(255, 255, 255, 1);
                GameObject.Find("SpinnerCloseButton").GetComponent<BoxCollider2D>().enabled = true;
                GameObject.Find("SpinnerCloseButton").GetComponent<Image>().color = new Color(255, 255, 255, 1);
            }
        }

        // Taps are detected by a zero-length 2D raycast at the mouse's world position, so the
        // buttons need 2D colliders.
        Vector2 ray = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        RaycastHit2D ray2D = Physics2D.Raycast(ray, Vector2.zero);

        if (Input.GetMouseButtonDown(0) && ray2D.collider != null)
        {
            #region SpinnerButton
            // Requiring a scale of exactly 1 ignores taps while an earlier press tween is still
            // shrinking or restoring the button.
            if (ray2D.collider.gameObject.name == "SpinnerButton" && ray2D.collider.gameObject.GetComponent<RectTransform>().transform.localScale == new Vector3(1f, 1f, 1f))
            {
                // Hides the previous reward label one second after this tap.
                StartCoroutine(HideCoinsDelta());
                HelperClass.GetInstance.ButtonTapSound();
                Sequence mySequence = DOTween.Sequence();
                // Shrinks the button by 0.1 over 0.3 s, restores it to 1 over 0.2 s, and only then
                // calls TurnWheel.
                mySequence.Append(ray2D.collider.gameObject.transform.DOScale(ray2D.collider.gameObject.transform.localScale - new Vector3(0.1f, 0.1f, 0.1f), 0.3f)).Append(ray2D.collider.gameObject.transform.DOScale(new Vector3(1, 1, 1), 0.2f)).OnComplete(() =>
                {
                    TurnWheel();
                });
            }
            else if (ray2D.collider.gameObject.name == "SpinnerCloseButton" && ray2D.collider.gameObject.GetComponent<RectTransform>().transform.localScale == new Vector3(1f, 1f, 1f))
            {
                HelperClass.GetInstance.ButtonTapSound();
                Sequence mySequence = DOTween.Sequence();
                mySequence.Append(ray2D.collider.gameObject.transform.DOScale(ray2D.collider.gameObject.transform.localScale - new Vector3(0.1f, 0.1f, 0.1f), 0.3f)).Append(ray2D.collider.gameObject.transform.DOScale(new Vector3(1, 1, 1), 0.2f)).OnComplete(() =>
                {
                    BonusScreenBackFun();
                });
            }
            #endregion
        }

        if (!_isStarted)
            return;

        var maxLerpRotationTime = 5f;

        // increment timer once per frame
        _currentLerpRotationTime += Time.deltaTime;
        // Once more than five seconds have passed, the spin ends. The timer is clamped so that t
        // below becomes exactly 1, and _startAngle becomes the remainder, so the next spin starts
        // from the angle on screen.
        if (_currentLerpRotationTime > maxLerpRotationTime || Circle.transform.eulerAngles.z == _finalAngle)
        {
            _currentLerpRotationTime = maxLerpRotationTime;
            _isStarted = false;
            _startAngle = _finalAngle % 360;
            GiveAwardByAngle();
        }

        // Calculate current position using linear interpolation
        var t = _currentLerpRotationTime / maxLerpRotationTime;

        // This formulae allows to speed up at start and speed down at the end of rotation.
        // Try to change this values to customize the speed
        t = t * t * t * (t * (6f * t - 15f) + 10f);

        // On the finishing frame t is 1, so Lerp returns _finalAngle and the wheel stops exactly
        // on the chosen sector.
        var angle = Mathf.Lerp(_startAngle, _finalAngle, t);
        Circle.transform.eulerAngles = new Vector3(0, 0, angle);
    }
    public void BonusScreenBackFun()
    {
        AdMob.getInstance.HideBannerAds();

        // Any spin used on this visit takes the first exit; otherwise the helper's popup flag
        // chooses between the other two.
        if (UserUsedSpin > 0)
        {
            HelperClass.GetInstance.BonusScreenBackCallFunMain();
        }
        else if (HelperClass.GetInstance.isPopup)
        {
            HelperClass.GetInstance.BonusScreenBackCallFunMainNormalCall();
        }
        else
        {
            HelperClass.GetInstance.BonusScreenBackCallFunNormalCall();
        }
    }
    /// <summary>
    /// Example: at 100 coins, a 15-coin award makes the label count from 100 to 115 over half a
    /// second.
    /// </summary>
    private void RewardCoins(int awardCoins)
    {

        CurrentCoinsAmount += awardCoins;
        UserRewardCoins += awardCoins;
        StartCoroutine(UpdateCoinsAmount());
    }

    /// <summary>
    /// Extra spins go straight to the remaining count and its label, with no count-up animation.
    /// </summary>
    private void RewardSpins(int awardSpins)
    {

        UserRemainSpin += awardSpins;
        UserRewardSpin += awardSpins;
        GameObject.Find("BonusSpin").GetComponentInChildren<Text>().text = UserRemainSpin.ToString();
    }

    /// <summary>
    /// For 0.5 s it shows the floor of a linear blend, so at 0.25 s, 100 to 115 shows 107. It then
    /// sets Previous to Current so the next count-up starts from there.
    /// </summary>
    IEnumerator UpdateCoinsAmount()
    {
        var elapsedTime = 0f;
        while (elapsedTime < 0.5f)
        {
            CurrentCoinsText.text = Mathf.Floor(Mathf.Lerp(PreviousCoinsAmount, CurrentCoinsAmount, (elapsedTime / 0.5f))).ToString();
            elapsedTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }
        PreviousCoinsAmount = CurrentCoinsAmount;
        CurrentCoinsText.text = CurrentCoinsAmount.ToString();
    }
    private void ShowRewardLabelFunction(string Reward)
    {
        // For example, "3 Spins" is shown as "+3 Spins"; the label stays visible until
        // HideCoinsDelta next runs.
        CoinsDeltaText.text = "+" + Reward;
        CoinsDeltaText.gameObject.SetActive(true);
    }
    IEnumerator HideCoinsDelta()
    {
        yield return new WaitForSeconds(1f);
        CoinsDeltaText.gameObject.SetActive(false);
    }
    private void AdsShowing()
    {
        // Each call requests one of four ad types and then advances RandomAd, so the fifth call
        // goes back to case 0.
        switch (RandomAd)
        {
            case 0:
                {
                    AdcolonyAds.getInstance.RequestInterstitial();
                }
                break;
            case 1:
                {
                    Applovin.getInstance.reqInterstitialAds();
                }
                break;
            case 2:
                {
                    StartApp.getInstance.RequestInterstitial();
                }
                break;
            case 3:
                {
                    UnityAds.getInstance.ShowAds();
                }
                break;
            default:
                {
                }
                break;
        }
        RandomAd += 1;
        if (RandomAd == 4)
        {
            RandomAd = 0;
        }
    }
}
