// Stand-in for the StartApp ad SDK's back-button ad (a plain stand-in): loadAd loads one ad, and
// onBackPressed shows a loaded one and returns true, or returns false when none is loaded.
using System;

namespace StartApp
{
    public static class StartAppWrapper
    {
        static bool loaded;

        public static void loadAd() => loaded = true;

        public static bool onBackPressed(string gameObjectName)
        {
            if (!loaded)
            {
                return false;
            }
            loaded = false;
            Console.WriteLine("Back-button ad shown for " + gameObjectName);
            return true;
        }
    }
}
