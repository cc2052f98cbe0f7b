// Stand-in for the Unity Ads plug-in, an ad service that is not rebuilt: a test-mode ad that
// plays as one line on the console and always finishes.
namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        internal static bool initialized;

        public static bool isShowing { get; private set; }

        public static void Initialize(string gameId, bool testMode) { initialized = true; }

        public static bool IsReady() => IsReady(null);

        public static bool IsReady(string placementId) => initialized && !isShowing;

        public static void Show() { Show(null, new ShowOptions()); }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            isShowing = true;
            Console.WriteLine("[ad: " + (placementId ?? "default placement") + ", plays to the end]");
            isShowing = false;
            showOptions.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
