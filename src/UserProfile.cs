/*
 * Drives a slide-in profile panel. On enable it fills the coin count, name, picture and sound icon
 * from PlayerPrefs and HelperClass. Each frame, unless touch is disabled or a popup is open, it
 * raycasts a tap and acts on the name of the collider it hits. The panel slides 310 units in or
 * out with DOTween; the static isSlider flag records whether it is open, and touch stays off until
 * each slide completes. The picture is downloaded from a stored URL, with a default texture used
 * as a fallback.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UserProfile : MonoBehaviour {
    public Texture2D DefaultProfilePic;
    /// <summary>
    /// Holds the panel instance; OnEnable stores the enabled component here so other classes can
    /// reach it through GetInstance.
    /// </summary>
    private static UserProfile _instance;
    public static UserProfile GetInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new UserProfile();
            }

            return _instance;
        }
        set
        {
            _instance = value;
        }
    }
    private void OnEnable()
    {
        GetInstance = this;
        Debug.Log("Error=> ===============================================");
        Debug.Log("Error=>user_coinSidePanel : " + PlayerPrefs.GetInt("user_coin"));
        GameObject.Find("UserCoin").GetComponent<Text>().text = PlayerPrefs.GetInt("user_coin").ToString();

        Debug.Log("Error=>UserNameSidePanel : " + PlayerPrefs.GetString("user_name"));
        GameObject.Find("UserName").GetComponent<Text>().text = PlayerPrefs.GetString("user_name");

        // The picture is set later, when the coroutine finishes its download or its short wait.
        StartCoroutine(getFBPicture(PlayerPrefs.GetString("profile_picture")));
        Debug.Log("Error=>profile_picture : " + PlayerPrefs.GetString("profile_picture"));

        // The sound icon mirrors HelperClass.isMusicRunning each time the panel is shown.
        if (!HelperClass.GetInstance.isMusicRunning)
        {
            GameObject.Find("SoundBtn").GetComponent<Image>().sprite = Resources.Load<Sprite>("Profile/sound_off");
            Debug.Log("Error=>sound_off");
        }
        else
        {
            GameObject.Find("SoundBtn").GetComponent<Image>().sprite = Resources.Load<Sprite>("Profile/sound_on");
            Debug.Log("Error=>sound_on");
        }
    }
    private void Update()
    {
        // Taps are ignored while touch is disabled, which covers every slide started from this
        // class until its OnComplete re-enables touch.
        if (EventValneren.Touch.TouchIsWorking() == false) {
            return;
        }
        if (HelperClass.GetInstance.isPopup) {
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            Vector2 ray = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            RaycastHit2D ray2D = Physics2D.Raycast(ray, Vector2.zero);
            if (ray2D.collider != null)
            {
                // Actions are chosen by the name of the collider hit; UserMoreApp has no action
                // here.
                if (ray2D.collider.name == "UserPrivacy")
                {
                    HelperClass.GetInstance.ShowPrivacyPolicyFun();
                }
                else if (ray2D.collider.name == "UserTerms")
                {
                    HelperClass.GetInstance.ShowTermsConditionFun();
                }
                else if (ray2D.collider.name == "UserMoreApp")
                {
                }
                else if (ray2D.collider.name == "UserNote")
                {
                    Note.GetInstance.getNote();
                }
                else if (ray2D.collider.gameObject.name == "ShareBtn")
                {
                    HelperClass.GetInstance.ShareControll();
                }
                else if (ray2D.collider.gameObject.name == "RateBtn")
                {
                    Application.OpenURL(HelperClass.GetInstance.ANDROID_APP_URL);
                }
                else if (ray2D.collider.gameObject.name == "SoundBtn")
                {
                    onClickSoundBtn(ray2D.collider.gameObject);
                }
                else if (ray2D.collider.gameObject.name == "CloseButton")
                {
                    // Touch is disabled before the slide and re-enabled in the tween's OnComplete,
                    // so a second tap cannot start an overlapping slide.
                    EventValneren.Touch.TouchDisable();
                    SliderFunction();
                }
                else if (isSlider)
                {
                    EventValneren.Touch.TouchDisable();
                    Sequence mySequence = DOTween.Sequence();
                    mySequence.Append(GameObject.Find("UserProfile").transform.DOLocalMove(GameObject.Find("UserProfile").transform.localPosition - new Vector3(310, 0, 0), 0.5f)).OnComplete(() =>
                    {
                        EventValneren.Touch.TouchEnable();
                        isSlider = false;
                    });
                }
            }
            else if (isSlider)
            {
                EventValneren.Touch.TouchDisable();
                Sequence mySequence = DOTween.Sequence();
                mySequence.Append(GameObject.Find("UserProfile").transform.DOLocalMove(GameObject.Find("UserProfile").transform.localPosition - new Vector3(310, 0, 0), 0.5f)).OnComplete(() =>
                {
                    EventValneren.Touch.TouchEnable();
                    isSlider = false;
                });
            }
        }
    }
    /// <summary>
    /// Moves the panel 310 units right if it is closed and 310 left if it is open. isSlider flips
    /// only when the 0.5 s tween completes, so it keeps its old value during the slide.
    /// </summary>
    private void SliderFunction()
    {
        if (!isSlider)
        {
            Sequence mySequence = DOTween.Sequence();
            mySequence.Append(GameObject.Find("UserProfile").transform.DOLocalMove(GameObject.Find("UserProfile").transform.localPosition + new Vector3(310, 0, 0), 0.5f)).OnComplete(() =>
            {
                EventValneren.Touch.TouchEnable();
                isSlider = true;
            });
        }
        else
        {
            Sequence mySequence = DOTween.Sequence();
            mySequence.Append(GameObject.Find("UserProfile").transform.DOLocalMove(GameObject.Find("UserProfile").transform.localPosition - new Vector3(310, 0, 0), 0.5f)).OnComplete(() =>
            {
                EventValneren.Touch.TouchEnable();
                isSlider = false;
            });
        }
    }
    /// <summary>
    /// Static, so the open state is shared by every instance and can be read by other classes.
    /// </summary>
    public static bool isSlider = false;
    /// <summary>
    /// Toggles HelperClass.isMusicRunning and switches the main camera's AudioListener and
    /// AudioSource and the GlobalPlayer AudioSource to match, then swaps the button sprite.
    /// </summary>
    public void onClickSoundBtn(GameObject obj)
    {
        if (HelperClass.GetInstance.isMusicRunning == true)
        {
            HelperClass.GetInstance.isMusicRunning = false;
            HelperClass.GetInstance.mainCamera.GetComponent<AudioListener>().enabled = false;
            HelperClass.GetInstance.mainCamera.GetComponent<AudioSource>().enabled = false;
            obj.GetComponent<Image>().sprite = Resources.Load<Sprite>("Profile/sound_off");
            GameObject.Find("GlobalPlayer").GetComponent<AudioSource>().enabled = false;
            Debug.Log("Error=>sound_off");
        }
        else
        {
            HelperClass.GetInstance.isMusicRunning = true;
            HelperClass.GetInstance.mainCamera.GetComponent<AudioListener>().enabled = true;
            HelperClass.GetInstance.mainCamera.GetComponent<AudioSource>().enabled = true;
            obj.GetComponent<Image>().sprite = Resources.Load<Sprite>("Profile/sound_on");
            GameObject.Find("GlobalPlayer").GetComponent<AudioSource>().enabled = true;
            Debug.Log("Error=>sound_on");
        }
    }
    /// <summary>
    /// With no stored URL it waits 0.1 s and shows the default picture. Otherwise it downloads the
    /// image and shows it, or shows the default if the request reports an error.
    /// </summary>
    public IEnumerator getFBPicture(string profileUrl)
    {
        if (profileUrl != string.Empty)
        {
            WWW www = new WWW(profileUrl);
            yield return www;

            if (www.isDone && string.IsNullOrEmpty(www.error))
            {
                Texture2D texture = www.texture;
                // The sprite covers the whole texture, with its pivot at the centre and one pixel
                // per unit, so a 100 by 100 image spans 100 world units.
                GameObject.Find("UserPicture").GetComponent<SpriteRenderer>().sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f), 1.0f);
            }
            else
            {
                GameObject.Find("UserPicture").GetComponent<SpriteRenderer>().sprite = Sprite.Create(DefaultProfilePic, new Rect(0, 0, DefaultProfilePic.width, DefaultProfilePic.height), new Vector2(0.5f, 0.5f), 1.0f);
            }
            // The request is disposed after its texture has been turned into a sprite, on both the
            // success and error paths.
            www.Dispose();
        }
        else
        {
            yield return new WaitForSeconds(0.1f);
            GameObject.Find("UserPicture").GetComponent<SpriteRenderer>().sprite = Sprite.Create(DefaultProfilePic, new Rect(0, 0, DefaultProfilePic.width, DefaultProfilePic.height), new Vector2(0.5f, 0.5f), 1.0f);
        }
    }
}
