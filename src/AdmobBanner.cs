/*
 * Shows a Google Mobile Ads banner: Start creates a 468x32 banner at Position and loads a default
 * request, failures are logged, and OnDisable destroys the banner only when DestroyOnSceneChange
 * is set.
 */
using UnityEngine;


public class AdmobBanner : MonoBehaviour
{
   
    public string BannerAdId;
    public GoogleMobileAds.Api.AdPosition Position;
    public bool DestroyOnSceneChange;
    public string TestDeviceId;

    private GoogleMobileAds.Api.BannerView _banner;

    private void Start()
    {
        _banner = new GoogleMobileAds.Api.BannerView(BannerAdId, new GoogleMobileAds.Api.AdSize(468, 32), Position);
        var request = new GoogleMobileAds.Api.AdRequest.Builder().Build();

        // Subscribed before LoadAd so a load failure is still logged.
        _banner.AdFailedToLoad += HandleAdFailedToLoad;
        _banner.LoadAd(request);
    }

    public void HandleAdFailedToLoad(object sender, GoogleMobileAds.Api.AdFailedToLoadEventArgs args)
    {
        Debug.Log("banner Failed to load: " + args.Message);
    }

    private void OnDisable()
    {
        // When false, the banner is left in place after this component is disabled.
        if (DestroyOnSceneChange)
        {
            _banner.Destroy();
        }
    }
}
