// Stand-in for the ad plugin: no network; it prints what it would show.
using System;

namespace admob
{
    public enum AdSize { Banner }

    public enum AdPosition { BOTTOM_CENTER }

    public class Admob
    {
        static readonly Admob instance = new Admob();
        bool loaded;

        public static Admob Instance() => instance;

        public void initAdmob(string bannerId, string videoId) => Console.WriteLine("ads: started with " + bannerId + " and " + videoId);

        public void loadInterstitial()
        {
            loaded = true;
            Console.WriteLine("ads: interstitial loaded");
        }

        public bool isInterstitialReady() => loaded;

        public void showInterstitial()
        {
            loaded = false;
            Console.WriteLine("ads: interstitial shown");
        }

        public void showBannerRelative(AdSize size, AdPosition position, int marginY, string name) =>
            Console.WriteLine("ads: banner " + size + " at " + position);
    }
}
