/*
 * Checks that a session given "TotalHintRemain=7" outputs the home scene marker and that count,
 * quoted.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void TheHomeScreenShowsTheSavedHintCount()
    {
        using Session session = new Session("TotalHintRemain=7");
        Assert.Contains("[HomeScene]", session.Output);
        Assert.Contains("TotalHintRemain \"7\"", session.Output);
    }
}
