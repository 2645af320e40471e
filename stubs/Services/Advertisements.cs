// Stand-in for the Unity Ads SDK, UnityEngine.Advertisements (plain own code, not the SDK): whether a video is
// ready is a static setting; a shown video is always watched to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool videoReady = true;

        public static bool IsReady(string zoneId) { return videoReady; }

        public static void Show(string zoneId, ShowOptions options)
        {
            options?.resultCallback?.Invoke(videoReady ? ShowResult.Finished : ShowResult.Failed);
        }
    }
}
