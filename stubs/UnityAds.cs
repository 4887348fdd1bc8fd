// Stand-in for Unity Ads: no ad service is reached. An ad is ready while the internet is
// reachable; showing one prints its placement, and it ends on the next frame, finished unless
// the host has said that the viewer skips it or that it fails.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        /// <summary>
        /// How the next ad ends, as the host sets it; back to Finished once that ad has ended.
        /// </summary>
        public static ShowResult nextResult = ShowResult.Finished;

        public static bool IsReady(string placementId)
        {
            return Application.internetReachability != NetworkReachability.NotReachable;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("ad " + placementId);
            ShowResult result = nextResult;
            nextResult = ShowResult.Finished;
            Engine.nextFrame.Add(() => options.resultCallback(result));
        }
    }
}
