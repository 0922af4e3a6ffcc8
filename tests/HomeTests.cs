/*
 * Drives the home screen through Session commands ("press", "key", "wait") and checks the printed
 * output, the static hint total and the saved progress file. Each test starts a fresh Session, and
 * its start-up output is checked first. Tests that make a LocalWeb point http_proxy at a local
 * listener that answers and counts requests, or at a closed port, so the connectivity check before
 * a reward passes or fails. The reward tests follow one pattern: presses open a page, and after
 * waiting the total rises from 15 to 25 and the reward is marked done in the saved file.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class HomeTests
{
    /// <summary>
    /// The line printed when the store's web page opens; the rating test expects it after a wait
    /// following RateUs, and straight away from rate.
    /// </summary>
    const string StorePage = "open url: https://play.google.com/store/apps/details?id=com.tallavex.letters9";

    [Fact]
    public void StartLoadsProgressAndMakesTheAdOncePerRun()
    {
        using Session session = new Session("FBShareDone=1");
        // The save holds no TotalHintRemain here, so 15 is the starting total that every later
        // reward adds ten to.
        Assert.Contains("TotalHintRemain \"15\"", session.Output);
        Assert.Contains("analytics: screen GameHome", session.Output);
        Assert.Contains("Ad(Clone)", session.Output);
        // Going to the packs and back with escape prints no second Ad(Clone); Session sets
        // GameHome.ad_load to true before each run.
        Assert.DoesNotContain("Ad(Clone)", session.Run("press GameHome.PlayGame", "key escape"));
        // FBShareDone=1 from the save dims only the like reward to alpha 0.5, while the share and
        // rate rewards stay at 1.
        Assert.Contains("HintsPanel LikeReward alpha 0.5 ShareReward alpha 1 RateReward alpha 1", session.Run("press GameHome.OpenStore"));
    }

    [Fact]
    public void ButtonsAndEscapeGoWhereTheySay()
    {
        // Settings leaves the home scene, so it gets its own session, and the rest of the test
        // starts from a fresh home screen.
        using (Session settings = new Session())
        {
            Assert.Contains("[Settings]", settings.Run("press GameHome.Settings"));
        }
        using Session session = new Session();
        Assert.Contains("[LevelPackScene]", session.Run("press GameHome.PlayGame"));
        session.Run("key escape");
        // The store opens the HintsPanel, and both hideStore and escape close it.
        Assert.Contains("HintsPanel", session.Run("press GameHome.OpenStore"));
        Assert.DoesNotContain("HintsPanel", session.Run("press GameHome.hideStore"));
        session.Run("press GameHome.OpenStore");
        Assert.DoesNotContain("HintsPanel", session.Run("key escape"));
        // Escape while the panel was open only closed it, so the game is not quitting yet.
        Assert.False(Engine.Quitting);
        Assert.Contains("analytics: screen GameHome", session.Run("press GameHome.GoBack"));
        Assert.Contains("analytics: screen GameHome", session.Run("press GameHome.clickedBack"));
        session.Run("key escape");
        // Escape on the home screen with no panel open quits.
        Assert.True(Engine.Quitting);
    }

    [Fact]
    public void RatingOpensTheStoreThenGivesTenHintsOnce()
    {
        using LocalWeb web = new LocalWeb();
        using Session session = new Session();
        // RateUs prints the market link at once, and after a one-second wait the store web page as
        // well.
        Assert.Contains("open url: market://details?id=com.tallavex.letters9", session.Run("press GameHome.OpenStore", "press GameHome.RateUs"));
        Assert.Contains(StorePage, session.Run("wait 1"));
        // No reward is given in the first second.
        Assert.Equal(15, StringValues.TotalHintRemain);
        Assert.Contains("RateReward alpha 0.5", session.Run("wait 2"));
        session.Run("press GameHome.RateUs", "wait 3");
        // Two presses reached the local web twice, yet the total is 25, that is 15 plus a single
        // reward of 10.
        Assert.Equal(2, web.Requests);
        Assert.Equal(25, StringValues.TotalHintRemain);
        Assert.Contains("RateAppDone=1", session.Saved);
        Assert.Contains("TotalHintRemain=25", session.Saved);
        Assert.Contains(StorePage, session.Run("press GameHome.rate"));
    }

    [Fact]
    public void LikingOpensThePageThenGivesTenHintsOnce()
    {
        using LocalWeb web = new LocalWeb();
        using Session session = new Session();
        Assert.Contains("open url: " + StringValues.fb, session.Run("press GameHome.FBLike"));
        // As with rating, the first press opens one link and a wait opens the second.
        Assert.Contains("open url: " + StringValues.facebook, session.Run("wait 1"));
        Assert.Equal(15, StringValues.TotalHintRemain);
        session.Run("wait 2", "press GameHome.FBLike", "wait 3");
        Assert.Equal(25, StringValues.TotalHintRemain);
        Assert.Contains("FBShareDone=1", session.Saved);
        Assert.Contains("open url: " + StringValues.facebook, session.Run("press GameHome.fb"));
    }

    [Fact]
    public void AFailedConnectivityCheckGivesNoReward()
    {
        using LocalWeb web = new LocalWeb(closed: true);
        using Session session = new Session();
        string output = session.Run("press GameHome.RateUs", "press GameHome.FBLike", "wait 3");
        // With nothing listening, the check fails: a warning is printed, no URL opens and the
        // total stays at 15.
        Assert.Contains("warning: F", output);
        Assert.DoesNotContain("open url", output);
        Assert.Equal(15, StringValues.TotalHintRemain);
    }

    [Fact]
    public void SharingSendsThePictureAndGivesTenHintsOnce()
    {
        using Session session = new Session();
        string output = session.Run("press GameHome.Share", "press GameHome.Share");
        // The picture is written into the session's folder; its first eight bytes are the PNG file
        // signature.
        string picture = Directory.GetFiles(session.Folder, "*.png").First();
        Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, File.ReadAllBytes(picture).Take(8));
        Assert.Contains("android: startActivity android.content.Intent", output);
        Assert.Contains("\"file://" + picture + "\"", output);
        Assert.Contains("Let's see if you could beat mine. \nhttps://play.google.com/store/apps/details?id=com.tallavex.letters9", output);
        // Two presses of Share add ten once (15 + 10) and mark TwitterShareDone.
        Assert.Equal(25, StringValues.TotalHintRemain);
        Assert.Contains("TwitterShareDone=1", session.Saved);
        // clickedShare twice adds one more ten (25 + 10 = 35) and marks FBShareDone.
        session.Run("press GameHome.clickedShare", "press GameHome.clickedShare");
        Assert.Equal(35, StringValues.TotalHintRemain);
        Assert.Contains("FBShareDone=1", session.Saved);
    }

    [Fact]
    public void TheHintsPanelGivesEachRewardOnce()
    {
        using Session session = new Session();
        string output = session.Run("press GameHome.OpenStore", "press StoreScript.clickedShare", "press StoreScript.FBShareApplication",
            "press StoreScript.TwitterShare", "press StoreScript.TwitterShare", "press StoreScript.RateUs", "press StoreScript.RateUs");
        // Seven presses in the panel give three rewards: 15 + 3 × 10 = 45, with the repeated
        // TwitterShare and RateUs presses adding nothing.
        Assert.Equal(45, StringValues.TotalHintRemain);
        Assert.Contains("TotalHintRemain=45", session.Saved);
        Assert.Contains("open url: https://itunes.apple.com/", output);
        Assert.Contains("analytics: screen GameHome", session.Run("press StoreScript.GoBack"));
    }
}
