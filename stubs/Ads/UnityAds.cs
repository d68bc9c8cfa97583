// Stand-in for the Unity Ads service (not a rebuild): no ad network answers, so no placement is ready.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static bool ready;
        static Advertisement() => EngineHost.Resetting += () => ready = false;

        // Test hook: only a test calls this; the next Show then finishes (once).
        public static void TestSetReady(bool isReady) => ready = isReady;

        public static bool IsReady(string placementId) => ready;

        public static void Show(string placementId) => Show(placementId, null);

        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result = ready ? ShowResult.Finished : ShowResult.Failed;
            ready = false;
            options?.resultCallback?.Invoke(result);
        }
    }
}
