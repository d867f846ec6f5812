// Stand-in for the Unity Ads service (not Unity's code, and no ads): Initialize makes it ready; Show
// prints the placement and reports Finished, or the result that a test set in nextResult.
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
        public static ShowResult nextResult = ShowResult.Finished;

        public static bool isSupported => true;
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode) => isInitialized = true;
        public static bool IsReady() => isInitialized;
        public static bool IsReady(string placementId) => isInitialized;

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Host.Print("ad: " + placementId);
            showOptions?.resultCallback?.Invoke(nextResult);
        }

        internal static void Forget()
        {
            isInitialized = false;
            nextResult = ShowResult.Finished;
        }
    }
}
