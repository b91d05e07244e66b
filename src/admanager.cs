/*
 * Starts AdMob with a banner and an interstitial ID on Start, then shows ads on request through a
 * static instance that survives scene loads.
 */
using admob;
using UnityEngine;
using UnityEngine.UI;

public class AdManager : MonoBehaviour
{
    private string BannerId = "ca-app-pub-0000000000000000/0000000000";
    private string VideoId = "ca-app-pub-0000000000000000/1111111111";
    public static AdManager Instance {get; set;}

    private void Start()
    {
        Instance=this;
        DontDestroyOnLoad(gameObject);
        Admob.Instance().initAdmob(BannerId,VideoId);
        Admob.Instance().loadInterstitial();

    }
    public void ShowBanner()
    {
        Admob.Instance().showBannerRelative(AdSize.Banner,AdPosition.BOTTOM_CENTER,5,"defaultBanner");
    }
    public void ShowVideo()
    {
      if (Admob.Instance().isInterstitialReady())
        {
            Admob.Instance().showInterstitial();
            // Loads the next interstitial right after showing one, so later ShowVideo calls can
            // find one ready.
            Admob.Instance().loadInterstitial();
        }
    }
}
