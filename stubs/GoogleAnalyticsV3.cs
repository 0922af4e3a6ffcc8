// Stand-in for the analytics plugin (GoogleAnalyticsV3 and its hit builders): each hit is printed
// instead of being sent.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public void LogScreen(AppViewHitBuilder builder) { Debug.Log("analytics: screen " + builder.screenName); }

    public void LogEvent(EventHitBuilder builder) { Debug.Log("analytics: event " + builder.category + " " + builder.action); }
}

public class AppViewHitBuilder
{
    internal string screenName;

    public AppViewHitBuilder SetScreenName(string name)
    {
        screenName = name;
        return this;
    }

    /// <summary>
    /// Ignores both arguments, so no printed hit shows the dimension; the plugin adds it to the
    /// hit.
    /// </summary>
    public AppViewHitBuilder SetCustomDimension(int index, string value) { return this; }
}

public class EventHitBuilder
{
    internal string category, action;

    public EventHitBuilder SetEventCategory(string value)
    {
        category = value;
        return this;
    }

    public EventHitBuilder SetEventAction(string value)
    {
        action = value;
        return this;
    }
}
