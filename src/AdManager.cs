using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

/// <summary>
/// Keeps one instance across scene loads. A later copy, such as one created when the scene reloads,
/// destroys its own GameObject in Awake. The banner is static, so the kept instance holds the one
/// that a copy shows.
/// </summary>
public class AdManager : MonoBehaviour
{

    private int interstitialCallCount;
    private static AdManager instance = null;
    private InterstitialAd interstitial;
    private static NativeExpressAdView nativeExpressAdView;

    [Header("Ad Mob")]
    public string ADMOB_ANDROID_BANNER_ID = "YOUR_ADMOB_BANNER_ID";
    public string ADMOB_ANDROID_INTERSTITIAL_ID = "YOUR_ADMOB_INTERSTITIAL_ID";

    public static AdManager Instance
    {
        get { return instance; }
    }

    private void Awake()
    {
        if (SceneManager.GetActiveScene().name == "MainMenu")
        {
            if (nativeExpressAdView != null)
            {
                nativeExpressAdView.Destroy();
                nativeExpressAdView = null;
            }
        }
        else
        {
            RequestBanner();

        }
        InitAds();
        // The banner and interstitial requests above run before this check, so they are also
        // issued by a copy that then destroys itself.
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        else
        {
            instance = this;
        }
        DontDestroyOnLoad(this.gameObject);
    }


    public void InitAds()
    {
        RequestInterstitial();
    }


    public void RequestBanner()
    {
        string adUnitId = ADMOB_ANDROID_BANNER_ID;
        if (nativeExpressAdView != null)
        {
            nativeExpressAdView.Destroy();
        }
        nativeExpressAdView = new NativeExpressAdView(adUnitId,
            new AdSize(320, 80),
            AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        nativeExpressAdView.LoadAd(request);
        nativeExpressAdView.Show();
    }

    public void RequestInterstitial()
    {
        string adUnitId = ADMOB_ANDROID_INTERSTITIAL_ID;
        if (interstitial != null)
        {
            interstitial.Destroy();
        }
        // Create an interstitial.
        interstitial = new InterstitialAd(adUnitId);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        interstitial.LoadAd(request);
    }
    
    public void ShowInterstitial()
    {
        // Only every other call shows an ad. With interstitialCallCount starting at 0, calls 1, 3
        // and 5 try to show one, and calls 2 and 4 only count.
        if (interstitialCallCount % 2 == 0)
        {
            interstitialCallCount++;
            if (interstitial.IsLoaded())
            {
                interstitial.Show();
                // Each InterstitialAd object is shown once, so a new one is requested after
                // showing. An ad that has not loaded is also replaced by a fresh request.
                RequestInterstitial();
            }
            else
            {
                RequestInterstitial();

            }
        }
        else
        {
            interstitialCallCount++;
        }
    }

    void OnApplicationQuit()
    {
        if (interstitial != null)
        {
            interstitial.Destroy();
        }

        if (nativeExpressAdView != null)
        {
            nativeExpressAdView.Destroy();
        }
    }
}
