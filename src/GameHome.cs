/*
 * Runs the home screen: Awake loads saved progress, and Start spawns the ad prefab on first entry
 * and logs the screen to analytics. The rate and like buttons first fetch a page to test the
 * connection, then try an app link and, if the app did not pause within half a second, a web link.
 * Rewards of 10 hints are granted after a delay or once a share intent is launched, each only
 * while its StringValues flag is 0; the flag is then set and saved. LateUpdate keeps the hint
 * count and button dimming in step with those delayed grants.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using UnityEngine.UI;
using System;

public class GameHome : MonoBehaviour
{
	public GoogleAnalyticsV3 googleAnalytics;
    private Text TotalHintRemain, LevelPackCompleted;
    public GameObject hintsPanel;
    [SerializeField]
    private CanvasGroup FBShareCanvas, TwitterShareCanvas, RateUsCanvas;
    /// <summary>
    /// Field initializers run when the component is created, so the share text keeps the Score and
    /// bundle identifier held at that moment, not at share time.
    /// </summary>
    string message = "I have got " + StringValues.Score + " Points. Let's see if you could beat mine. ";
    string url = "https://play.google.com/store/apps/details?id=" + StringValues.bundleIdentifier;
    [SerializeField]
    private Sprite Spr;

    private bool isconnected;
    /// <summary>
    /// These are 0/1 guards: each is set to 1 when a page coroutine starts and back to 0 at its
    /// end, so taps during the half-second wait start nothing new.
    /// </summary>
    private int fb_clicked = 0, rate_clicked = 0;
    /// <summary>
    /// Set by OnApplicationPause and cleared just before each app link is tried; the page
    /// coroutines read it to tell whether the link took the user out of the app.
    /// </summary>
    private bool leftApp = false;

    /// <summary>
    /// Because it is static, it keeps its value across scene loads, so only the first Start spawns
    /// ads_prefab and later visits to this scene skip it.
    /// </summary>
    public static bool ad_load = true;


    public CanvasGroup panel;
    public GameObject ads_prefab;
    public Texture2D texture;
    private void Start()
    {
        if (ad_load)
        {
            ad_load=false;
            Instantiate(ads_prefab);
        }
        googleAnalytics.LogScreen (new AppViewHitBuilder ().SetScreenName ("GameHome").SetCustomDimension (1, "GameHome"));
    }

    /// <summary>
    /// Re-dims the reward buttons and refreshes the hint count each frame, because the rewards can
    /// be granted by coroutines after a delay.
    /// </summary>
    void LateUpdate()
    {
        TotalHintRemain.text = StringValues.TotalHintRemain + string.Empty;
        if (StringValues.FBShareDone == 0)
        {
            FBShareCanvas.alpha = 1f;
        }
        else
        {
            FBShareCanvas.alpha = 0.5f;
        }
        if (StringValues.RateAppDone == 0)
        {
            RateUsCanvas.alpha = 1f;
        }
        else
        {
            RateUsCanvas.alpha = 0.5f;
        }
        if (StringValues.TwitterShareDone == 0)
        {
            TwitterShareCanvas.alpha = 1f;
        }
        else
        {
            TwitterShareCanvas.alpha = 0.5f;
        }
    }

    void Awake()
    {
        
        // Saved progress is loaded before TotalHintRemain is read; the scene needs an object named
        // TotalHintRemain with a Text component, which LateUpdate writes every frame.
        StringValues.LoadData();
        TotalHintRemain = GameObject.Find("TotalHintRemain").GetComponent<Text>();
        
        TotalHintRemain.text = StringValues.TotalHintRemain + string.Empty;
    }

    void Update()
    {
        // On Android the back key arrives as Escape: it first closes an open hints panel and only
        // quits when the panel is hidden.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!hintsPanel.activeSelf)
            {
                Application.Quit();
            }
            else
            {
                hintsPanel.SetActive(false);
            }
        }
    }

    public void PlayGame()
    {
       
        Application.LoadLevel(2);
    }
    public void GetMoreHint()
    {
    }
    public void Settings()
    {
        Application.LoadLevel(1);
    }
    public void OpenStore()
    {
        hintsPanel.SetActive(true);
    }

    public void hideStore()
    {
        hintsPanel.SetActive(false);
    }
    public void clickedShare()
    {
        // This grants the same FBShareDone reward as done(1), so whichever runs first pays 10
        // hints and the other finds the flag already set.
        if (StringValues.FBShareDone == 0)
        {
            StringValues.TotalHintRemain += 10;
            StringValues.FBShareDone = 1;
            FBShareCanvas.alpha = 0.5f;
            StringValues.SaveData();
        }
    }
    public void GoBack()
    {
        Application.LoadLevel("HomeScene");
    }
    public void RateUs()
    {
        // The request only probes connectivity and its content is unused; on success
        // WaitForRequest1 with 0 opens the rate page, and on error nothing opens.
        string URL = "http://www.google.com";
        WWW www = new WWW(URL);
        StartCoroutine(WaitForRequest1(www, 0));
		googleAnalytics.LogEvent (new EventHitBuilder ().SetEventCategory ("ButtonClick").SetEventAction ("RateUs"));
    }
    public void fb()
    {
        Application.OpenURL(StringValues.facebook);
		googleAnalytics.LogEvent (new EventHitBuilder ().SetEventCategory ("ButtonClick").SetEventAction ("LikeUs"));
    }
    /// <summary>
    /// Opens the store page directly, with no connectivity probe and no reward.
    /// </summary>
    public void rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
		googleAnalytics.LogEvent (new EventHitBuilder ().SetEventCategory ("ButtonClick").SetEventAction ("RateUs"));
    }
    public void FBLike()
    {
        string URL = "http://www.google.com";
        WWW www = new WWW(URL);
        // Same probe as RateUs, but the value 1 routes to OpenFacebookPage.
        StartCoroutine(WaitForRequest1(www, 1));
		googleAnalytics.LogEvent (new EventHitBuilder ().SetEventCategory ("ButtonClick").SetEventAction ("LikeUs"));
    }
    public void Share()
    {
        ShareImage(texture);
		googleAnalytics.LogEvent (new EventHitBuilder ().SetEventCategory ("ButtonClick").SetEventAction ("ShareUs"));
    }

    IEnumerator warning1()
    {
        // Shows panel for two seconds by alpha alone; the object is never deactivated.
        panel.alpha = 1;
        yield return new WaitForSeconds(2);
        panel.alpha = 0;
    }

    public void clickedBack()
    {
        Application.LoadLevel("HomeScene");
    }
    /// <summary>
    /// Waits two seconds, then grants 10 hints for i 0 (RateAppDone) or i 1 (FBShareDone), but only
    /// while that flag is 0; other values of i do nothing.
    /// </summary>
    IEnumerator done(int i)
    {
        yield return new WaitForSeconds(2);
        if (i == 0)
        {
            print("rate");
            if (StringValues.RateAppDone == 0)
            {
                StringValues.TotalHintRemain += 10;
                StringValues.RateAppDone = 1;
                RateUsCanvas.alpha = 0.5f;
                StringValues.SaveData();
            }

        }
        else if (i == 1)
        {
            print("like");
            if (StringValues.FBShareDone == 0)
            {
                StringValues.TotalHintRemain += 10;
                StringValues.FBShareDone = 1;
                print(StringValues.FBShareDone);
                FBShareCanvas.alpha = 0.5f;
                StringValues.SaveData();
            }
        }
    }
    /// <summary>
    /// Tries the app link first. leftApp is cleared before it; if the app did not pause within half a
    /// second, leftApp is still false, so the web page is opened instead.
    /// </summary>
    IEnumerator OpenFacebookPage()
    {
        leftApp = false;
        Application.OpenURL(StringValues.fb);
        yield return new WaitForSeconds(.5f);
        if (leftApp)
        {
            leftApp = false;
        }
        else
        {
            Application.OpenURL(StringValues.facebook);
        }
        // The reward is queued whether the app link or the web page opened; it is skipped only
        // when StringValues.test is set.
        if (!StringValues.test)
        {
            StartCoroutine(done(1));
        }
        fb_clicked = 0;
    }
    IEnumerator OpenAmazonePage()
    {
        leftApp = false;
        // Follows the same app-link-then-web pattern as OpenFacebookPage, with the reward going to
        // the rate flag through done(0).
        Application.OpenURL("amzn://apps/android?p=" + Application.bundleIdentifier);
        yield return new WaitForSeconds(.5f);
        if (leftApp)
        {
            leftApp = false;
        }
        else
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
            
        }
        if (!StringValues.test)
        {
           StartCoroutine(done(0));
        }
        rate_clicked = 0;
    }
    IEnumerator OpenRateUsPage()
    {
        leftApp = false;
        Application.OpenURL("market://details?id=" + Application.bundleIdentifier);
        yield return new WaitForSeconds(.5f);
        // Both branches start done(0), so the rate reward follows either the store app or the web
        // page.
        if (leftApp)
        {
            leftApp = false;
            if (!StringValues.test)
            {
                StartCoroutine(done(0));
            }
        }
        else
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
            if (!StringValues.test)
            {
                StartCoroutine(done(0));
            }
        }
        rate_clicked = 0;
    }
    private void OnApplicationPause()
    {
        // The pause status is not read, so any call of this message sets leftApp.
        leftApp = true;
    }
    IEnumerator WaitForRequest1(WWW www, int i)
    {
        yield return www;

        // A null error means the probe succeeded; i 0 picks the rate page and any other value
        // picks the FB page.
        if (www.error == null)
        {
            isconnected = true;
            Debug.LogWarning("T");
            if (i == 0)
            {
                if (rate_clicked == 0)
                {
                    StartCoroutine(OpenRateUsPage());
                    rate_clicked = 1;
                }
            }
            else
            {
                if (fb_clicked == 0)
                {
                    StartCoroutine(OpenFacebookPage());
                    fb_clicked = 1;
                }
            }

        }

        else
        {
            isconnected = false;
            Debug.LogWarning("F");
        }
    }
    public void ShareImage(Texture2D texture)
    {
        print("called");
        bool shared = false;
        try
        {
            // Any exception from encoding through startActivity lands in the catch with shared
            // still false, so no reward is given.
            byte[] bytes = texture.EncodeToPNG();


            // The file name is the local time to the second, so two shares within the same second
            // write to the same path.
            string path = Path.Combine(Application.persistentDataPath, DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
            File.WriteAllBytes(path, bytes);

            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");

            AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + path);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
            intentObject.Call<AndroidJavaObject>("setType", "text/plain");
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), message+"\n"+url);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "SUBJECT");
            // The last setType call wins, so the intent goes out as image/png, the file written above.
            intentObject.Call<AndroidJavaObject>("setType", "image/png");

            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

            currentActivity.Call("startActivity", intentObject);
            // Set only once startActivity returns, which marks that the intent was launched, not
            // that anything was posted.
            shared = true;
        }
        catch (Exception e)
        {
            Debug.LogWarning("Share failed: " + e.Message);
        }
        finally
        {
            // The reward is given only when the share was started.
            if (shared && !StringValues.test && StringValues.TwitterShareDone == 0 )
            {
                print("share");
                StringValues.TotalHintRemain += 10;
                StringValues.TwitterShareDone = 1;
                TwitterShareCanvas.alpha = 0.5f;
                StringValues.SaveData();
            }
        }


    }
}
