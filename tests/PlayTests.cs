/*
 * Plays levels of pack 1 through Session commands: "swipe" traces letters, "wait" lets timed steps
 * run, and the Hint press asks for a hint. The printed scene shows the header with its state, the
 * word being built, the letter grid, and a footer with one entry per answer, where "*" stands for
 * each hidden letter. The tests cover hints, found, wrong and repeated words, finishing a level
 * (score, unlock, leaderboard), the Restart, Next and Back buttons, and a direct store of words
 * through SqliteManager.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests
{
    const string Hint = "press StringComparison.GetHint";

    [Fact]
    public void ALevelShowsItsTitleSlotsAndLettersThenFreezesTheGrid()
    {
        using Session session = new Session();
        string game = session.Run("press GameHome.PlayGame", "press LevelPackSelectScript.LoadLevelPack 1", "tap 1");
        // Level 1 of Ant has three three-letter answers, all hidden at the start, on a grid whose
        // rows read GCA, DIT and GOP.
        Assert.Contains("Header alpha 1 state 0 LevelTitle \"Ant - 1\" HintsLeft \"15\"", game);
        Assert.Contains("Footer \"***\" \"***\" \"***\"", game);
        Assert.Contains("    HorizentleIngame(Clone) \"G\" \"C\" \"A\"\n    HorizentleIngame(Clone) \"D\" \"I\" \"T\"\n    HorizentleIngame(Clone) \"G\" \"O\" \"P\"\n", game);
        GameObject grid = GameObject.Find("Vertical");
        Assert.True(grid.GetComponent<VerticalLayoutGroup>().enabled);
        session.Run("wait 1");
        // After one second the vertical group and every row's horizontal group are turned off.
        Assert.False(grid.GetComponent<VerticalLayoutGroup>().enabled);
        Assert.All(grid.GetComponentsInChildren<HorizontalLayoutGroup>(), row => Assert.False(row.enabled));
    }

    [Fact]
    public void SwipingShowsAWordOfTheLevelAndClearsAnyOther()
    {
        using Session session = Session.AtLevel(1);
        string held = session.Run("swipe CA hold");
        // "hold" keeps the swipe going: two letters give two swipe sounds and the word CA, and the
        // header dims below alpha 1.
        Assert.Equal(2, Regex.Matches(held, "sound: swipe").Count);
        Assert.Contains("Word \"CA\"", held);
        Assert.True(GameObject.Find("Header").GetComponent<CanvasGroup>().alpha < 1);
        // Adding T completes CAT, so the header returns to full alpha, the word clears and the
        // first footer entry is filled.
        string found = session.Run("swipe T", "wait 1");
        Assert.Contains("sound: right word", found);
        Assert.Contains("Header alpha 1 state 0", found);
        Assert.Contains("Word \"\"\n", found);
        Assert.Contains("Footer \"CAT\" \"***\" \"***\"", found);
        // GOD is not one of the answers: a wrong sound plays, the word clears and the footer is
        // unchanged.
        string wrong = session.Run("swipe GOD");
        Assert.Contains("sound: wrong word", wrong);
        Assert.Contains("Word \"\"\n", wrong);
        Assert.Contains("Footer \"CAT\" \"***\" \"***\"", wrong);
    }

    [Fact]
    public void AFoundWordSwipedAgainDoesNotFinishTheLevel()
    {
        using Session session = Session.AtLevel(1);
        // Three swipes of CAT count as one found word, so the level does not finish, nothing is
        // reported and LevelUnlocked stays at 1.
        string output = session.Run("swipe CAT", "swipe CAT", "swipe CAT", "wait 1");
        Assert.Contains("Buttons state 0", output);
        Assert.DoesNotContain("leaderboard", output);
        Assert.Equal(1, StringValues.LevelUnlocked);
    }

    [Fact]
    public void EachHintShowsOneMoreLetterRoundTheUnfoundWords()
    {
        using (Session none = Session.AtLevel(1, "TotalHintRemain=0"))
        {
            string output = none.Run(Hint);
            // With zero hints left, a hint press only sends the HintZero event and reveals
            // nothing.
            Assert.Contains("analytics: event Hints HintZero", output);
            Assert.Contains("Footer \"***\" \"***\" \"***\"", output);
        }
        using Session session = Session.AtLevel(1);
        string hinted = session.Run(Hint, Hint, Hint, Hint);
        Assert.Contains("HintsLeft \"11\"", hinted);
        // Four hints go round the unfound words in turn: C for CAT, D for DOG, P for PIG, then A
        // for CAT; 15 − 4 leaves 11 hints, which are saved.
        Assert.Contains("Footer \"CA*\" \"D**\" \"P**\"", hinted);
        Assert.Contains("TotalHintRemain=11", session.Saved);
    }

    [Fact]
    public void AHintPassesAFoundWordToTheNextOne()
    {
        using Session session = Session.AtLevel(1);
        // With CAT found, the two hints skip it and go to DOG and PIG.
        Assert.Contains("Footer \"CAT\" \"D**\" \"P**\"", session.Run("swipe CAT", Hint, Hint));
    }

    [Fact]
    public void FinishingTheNewestLevelUnlocksTheNextAndReportsTheScore()
    {
        using Session session = Session.AtLevel(1);
        Assert.Contains("Buttons state 0", session.Run("swipe CAT", "swipe DOG", "swipe PIG"));
        // The finish shows after half a second: the header and buttons switch to state 1.
        string finished = session.Run("wait 0.5");
        Assert.Contains("Header alpha 1 state 1", finished);
        Assert.Contains("Buttons state 1", finished);
        // From an empty save, level 1 gives a score of 4 and unlocks level 2.
        Assert.Contains("leaderboard: score 4 to YOUR_LEADERBOARD_ID", finished);
        Assert.Contains("Score=4", session.Saved);
        Assert.Contains("LevelUnlocked=2", session.Saved);
    }

    [Fact]
    public void FinishingAnOlderLevelGivesNothingMore()
    {
        using Session session = Session.AtLevel(1, "LevelUnlocked=5", "Score=16");
        // LevelUnlocked 5 is already past level 1, so the score of 16 is reported unchanged and
        // nothing more is unlocked.
        Assert.Contains("leaderboard: score 16 to", session.Run("swipe CAT", "swipe DOG", "swipe PIG", "wait 0.5"));
        Assert.Equal(5, StringValues.LevelUnlocked);
    }

    [Fact]
    public void NextRestartAndBackGoWhereTheySay()
    {
        using Session session = Session.AtLevel(1);
        session.Run("swipe CAT");
        // Restart clears the found CAT, so the footer shows three hidden words again.
        Assert.Contains("LevelTitle \"Ant - 1\" HintsLeft \"15\"\n  Word \"\"\n  Vertical\n", session.Run("press FooterAnsGrid.RestartCurrentLevel"));
        Assert.Contains("Footer \"***\" \"***\" \"***\"", session.Run("show"));
        // Next moves on to level 2 of the same pack.
        Assert.Contains("LevelTitle \"Ant - 2\"", session.Run("press GameVerticalArragnge.LoadNextLevel"));
        Assert.Contains("[LevelScene]", session.Run("press GameCanvas.GoBack"));
    }

    [Fact]
    public void AfterAPacksLastLevelTheNextPackOpens()
    {
        using Session session = Session.AtLevel(10, "LevelUnlocked=10", "Score=36");
        // Level 10 is the last level of Ant, so Next leads to the pack list rather than to a
        // level.
        session.Run("swipe OAK", "swipe ELM", "swipe FIR", "wait 1");
        string packs = session.Run("press GameVerticalArragnge.LoadNextLevel");
        Assert.Contains("Pack2 Title \"BEE\" Size \"Size 3x3\" Points \"80\"\n", packs);
        Assert.Contains("Pack3 Title \"LADYBUG\" Size \"Size 3x3\" Points \"180\" Fad locked", packs);
        Assert.Contains("LevelPackUnlocked=2", session.Saved);
        // The score becomes 40, that is 36 plus the 4 that level 1 added to an empty score, and
        // pack 2 unlocks.
        Assert.Contains("Score=40", session.Saved);
    }

    [Fact]
    public void AWordIsStoredAndAFailedInsertIsOnlyLogged()
    {
        using Session session = new Session();
        SqliteManager words = new SqliteManager();
        // Capture returns what the action printed, so the warning can be checked.
        string output = session.Host.Capture(() =>
        {
            words.SetSqliteString(1, "it's", "yes");
            words.SetSqliteString(1, "again", "no");
        });
        // The second call, again with 1, prints a DB ERROR warning instead of throwing.
        Assert.Contains("warning: DB ERROR  1 Word = again", output);
        DataTable rows = new SqliteDatabase("9letter.sqlite").ExecuteQuery("SELECT s_name, s_answer FROM FourLetters");
        // Only the first row is in FourLetters, and its apostrophe comes back intact.
        Assert.Equal("it's", rows.Rows.Single()["s_name"]);
    }
}
