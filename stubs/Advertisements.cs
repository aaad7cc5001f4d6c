// Stand-in for Unity Ads: no ad service is reached. An ad is ready unless a test's own call says
// otherwise; showing one logs its placement and answers that it was watched to the end.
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
        // Not in Unity Ads: only a test sets it.
        public static bool ready = true;

        public static bool IsReady()
        {
            return ready;
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("ad shown: " + placementId);
            showOptions.resultCallback(ShowResult.Finished);
        }
    }
}
