// Stand-in for UnityEngine.Advertisements, the video ad SDK (a plain stand-in): every zone is
// ready, and a shown video counts as watched to the end.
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
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool IsReady(string zone) => true;

        public static void Show(string zone, ShowOptions options)
        {
            Console.WriteLine("Video played in zone \"" + zone + "\"");
            options.resultCallback(ShowResult.Finished);
        }
    }
}
