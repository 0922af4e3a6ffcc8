/*
 * Store screen with three reward buttons: Awake loads saved data and dims each button to half
 * alpha if its flag is already set. Every handler grants 10 hints only while its flag is 0, then
 * sets the flag, dims the button and saves, so repeated taps do nothing. clickedShare and
 * FBShareApplication both use FBShareDone, so only the first of them pays.
 */
using UnityEngine;

public class StoreScript : MonoBehaviour
{
    [SerializeField]
    private CanvasGroup FBShareCanvas, TwitterShareCanvas, RateUsCanvas;
    [SerializeField]
    private Sprite Spr;
    void Awake()
    {
        // LoadData has to run before the flags are read; full alpha marks an unclaimed reward.
        StringValues.LoadData();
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
    public void clickedShare()
    {
        if (StringValues.FBShareDone == 0)
        {
            StringValues.TotalHintRemain += 10;
            StringValues.FBShareDone = 1;
            FBShareCanvas.alpha = 0.5f;
            StringValues.SaveData();
        }
        print("share butten is clicked.....");
    }
    public void GoBack()
    {
        Application.LoadLevel("HomeScene");
    }
    public void RateUs()
    {
        // The reward is granted before the store link opens, so it does not depend on the page
        // opening or on an actual rating.
        if (StringValues.RateAppDone == 0)
        {
            StringValues.TotalHintRemain += 10;
            StringValues.RateAppDone = 1;
            RateUsCanvas.alpha = 0.5f;
            StringValues.SaveData();
        }
        Application.OpenURL("https://itunes.apple.com/us/app/word-crack-a-word-puzzle-game/id1039752155?ls=1&mt=8");
    }
    public void FBShareApplication()
    {
        if (StringValues.FBShareDone == 0)
        {
            StringValues.TotalHintRemain += 10;
            StringValues.FBShareDone = 1;
            FBShareCanvas.alpha = 0.5f;
            StringValues.SaveData();
        }
    }
    public void TwitterShare()
    {
        if (StringValues.TwitterShareDone == 0)
        {
            StringValues.TotalHintRemain += 10;
            StringValues.TwitterShareDone = 1;
            TwitterShareCanvas.alpha = 0.5f;
            StringValues.SaveData();
        }
    }
}
