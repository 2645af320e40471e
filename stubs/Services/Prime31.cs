// Stand-in for Prime31's Flurry analytics and Play Game Services plugins (plain own code, not the SDK):
// events, achievements and scores are printed or kept in memory.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
    public static class FlurryAnalytics
    {
        public static readonly List<(string name, Dictionary<string, string> parameters)> events =
            new List<(string name, Dictionary<string, string> parameters)>();

        public static void logEvent(string eventName) { logEvent(eventName, new Dictionary<string, string>(), false); }

        public static void logEvent(string eventName, Dictionary<string, string> parameters) { logEvent(eventName, parameters, false); }

        public static void logEvent(string eventName, Dictionary<string, string> parameters, bool isTimed)
        {
            var copy = new Dictionary<string, string>(parameters);
            events.Add((eventName, copy));
            Debug.Log("[analytics] " + eventName + (copy.Count == 0 ? "" : " {" + string.Join(", ", copy.Select(p => p.Key + "=" + p.Value)) + "}"));
        }

        public static void Reset() { events.Clear(); }
    }

    public static class PlayGameServices
    {
        public static readonly HashSet<string> achievements = new HashSet<string>();
        public static readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();

        public static void unlockAchievement(string achievementId, bool showsCompletionNotification) { achievements.Add(achievementId); }

        public static void submitScore(string leaderboardId, long score, string metadata)
        {
            if (!bestScores.TryGetValue(leaderboardId, out long best) || score > best) bestScores[leaderboardId] = score;
        }

        public static void Reset() { achievements.Clear(); bestScores.Clear(); }
    }
}
