// Stand-in for the Heyzap ads SDK (plain own code, not the SDK): no ad until Fetch, Fetch makes one available,
// Show uses it up; counts what was shown.
namespace Heyzap
{
    public static class HZInterstitialAd
    {
        static bool available;
        public static int count;

        public static bool IsAvailable() { return available; }
        public static void Fetch() { available = true; }

        public static void Show()
        {
            if (!available) return;
            available = false;
            count++;
        }

        public static void Reset() { available = false; count = 0; }
    }

    public static class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string state, string tag);

        static bool available;
        static AdDisplayListener listener;
        public static int count;

        public static bool IsAvailable() { return available; }
        public static void Fetch() { available = true; }
        public static void SetDisplayListener(AdDisplayListener displayListener) { listener = displayListener; }

        // The video is always watched to the end.
        public static void Show()
        {
            if (!available) return;
            available = false;
            count++;
            listener?.Invoke("show", "default");
            listener?.Invoke("incentivized_result_complete", "default");
            listener?.Invoke("hide", "default");
        }

        public static void Reset() { available = false; count = 0; listener = null; }
    }
}
