// Stand-in for the platform's leaderboard service, which can't be reached here: it prints the
// score and board it was given.
using System;

namespace UnityEngine
{
    public static class Social
    {
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Debug.Log("leaderboard: score " + score + " to " + board);
            callback(true);
        }
    }
}
