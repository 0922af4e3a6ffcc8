/*
 * Checks the pack list and the level list that follows it, starting each Session from saved
 * LevelPackUnlocked and LevelUnlocked values. The printed scene lines show each pack's title, size
 * and points, with "Fad locked" on the packs beyond the unlocked count. Picking an open pack sets
 * static fields that the level list then reads, and tapping an open level sets the current level
 * for the game scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelPackTests
{
    [Fact]
    public void ThePacksShowTheirTitlesAndLockThoseNotReached()
    {
        using Session session = new Session("LevelPackUnlocked=2");
        string packs = session.Run("press GameHome.PlayGame");
        Assert.Contains("analytics: screen SelectLevelPack", packs);
        Assert.Contains("Pack1 Title \"ANT\" Size \"Size 3x3\" Points \"40\"\n", packs);
        Assert.Contains("Pack2 Title \"BEE\" Size \"Size 3x3\" Points \"80\"\n", packs);
        // With LevelPackUnlocked=2, packs 1 and 2 are open, and pack 3 onwards is locked through
        // pack 23.
        Assert.Contains("Pack3 Title \"LADYBUG\" Size \"Size 3x3\" Points \"180\" Fad locked\n", packs);
        Assert.Contains("Pack23 Title \"LION\" Size \"Size 3x3\" Points \"3000\" Fad locked\n", packs);
        Assert.Contains("[HomeScene]", session.Run("key escape"));
        // Both escape and BackScene lead from the pack list back home.
        Assert.Contains("[HomeScene]", session.Run("press GameHome.PlayGame", "press LevelPackSelectScript.BackScene"));
    }

    [Fact]
    public void ChoosingAnUnlockedPackOpensItsLevels()
    {
        using Session session = new Session("LevelPackUnlocked=3");
        session.Run("press GameHome.PlayGame");
        string locked = session.Run("press LevelPackSelectScript.LoadLevelPack 4");
        // Pack 4 lies beyond the three unlocked packs, so the scene stays and no analytics event
        // is sent.
        Assert.Contains("[LevelPackScene]", locked);
        Assert.DoesNotContain("analytics: event", locked);
        string opened = session.Run("press LevelPackSelectScript.LoadLevelPack 3");
        Assert.Contains("analytics: event SelectLevelPack LadyBug", opened);
        Assert.Contains("[LevelScene]", opened);
        // Picking pack 3 sets its database start index to 20, 30 levels, 6 points per level, and
        // its number and title.
        Assert.Equal((20, 30, 6, 3, "LadyBug"), (LevelPackSelectScript.DatabaseStartIndex, StringValues.LevelsInCurrentlevelPack,
            LevelPackSelectScript.AddPoint, StringValues.CurrentLevelPack, StringValues.CurretLevelPackTitle));
    }

    [Fact]
    public void TheLevelListLocksTheLevelsNotReached()
    {
        using Session session = new Session("LevelPackUnlocked=3", "LevelUnlocked=22");
        string levels = session.Run("press GameHome.PlayGame", "press LevelPackSelectScript.LoadLevelPack 3");
        Assert.Contains("PackTitle \"LadyBug\"", levels);
        // LevelUnlocked 22 against the pack's start index 20 leaves levels 1 and 2 open and level
        // 3 locked.
        Assert.Contains("  2 Title \"Level 2\"\n  3 Title \"Level 3\" Fad locked\n", levels);
        Assert.Contains("  30 Title \"Level 30\" Fad locked\n", levels);
        // The list stops at 30, the pack's level count.
        Assert.DoesNotContain("  31 ", levels);
        Assert.Equal("pack3", GameObject.Find("Logo").GetComponent<Image>().sprite.name);
        // 50 is the start index 20 plus the pack's 30 levels.
        Assert.Equal(50, LevelInGridProperties.Level);
        Assert.Contains("[LevelPackScene]", session.Run("key escape"));
        // Both escape and GoBack lead from the level list back to the pack list.
        Assert.Contains("[LevelPackScene]", session.Run("press LevelPackSelectScript.LoadLevelPack 3", "press LvPackGridArrangement.GoBack"));
    }

    [Fact]
    public void ChoosingAnUnlockedLevelStartsIt()
    {
        using Session session = new Session("LevelPackUnlocked=3", "LevelUnlocked=23");
        session.Run("press GameHome.PlayGame", "press LevelPackSelectScript.LoadLevelPack 3");
        // With LevelUnlocked 23 and start index 20, levels up to 3 are open, so tapping 4 stays on
        // the list.
        Assert.Contains("[LevelScene]", session.Run("tap 4"));
        Assert.Contains("[GameScene]", session.Run("tap 3"));
        // Tapping level 3 gives CurrentLevel 22, that is 20 + 3 − 1.
        Assert.Equal(22, StringValues.CurrentLevel);
    }
}
