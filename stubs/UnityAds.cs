// Stand-in for Unity Ads (UnityEngine.Advertisements): a plain service with no network. Show
// reports that the viewer watched to the end, unless a test set another result for the next Show.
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
        internal static bool initialized;
        /// <summary>Test only: the result of the next Show.</summary>
        public static ShowResult nextResult = ShowResult.Finished;

        public static bool isSupported { get { return true; } }
        public static bool IsReady() { return initialized; }

        public static void Initialize(string gameId)
        {
            initialized = true;
            Console.WriteLine("[ads] initialised " + gameId);
        }

        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result = nextResult;
            nextResult = ShowResult.Finished;
            Console.WriteLine("[ads] showed " + placementId + ": " + result);
            options.resultCallback(result);
        }
    }
}
