// Stand-in for the Google Mobile Ads plug-in: no ad network can be reached here, so a banner is a
// line on the console.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom }

    public class AdSize
    {
        public readonly string Text;

        public AdSize(int width, int height) => Text = width + "x" + height;
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class BannerView
    {
        private readonly string _adUnitId, _banner;

        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            _adUnitId = adUnitId;
            _banner = "[ad] banner " + adUnitId + " " + size.Text + " at " + position;
        }

        public void LoadAd(AdRequest request)
        {
            if (string.IsNullOrEmpty(_adUnitId))
            {
                AdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "no ad unit id" });
                return;
            }

            Console.WriteLine(_banner);
        }

        public void Destroy() => Console.WriteLine(_banner + " destroyed");
    }
}
