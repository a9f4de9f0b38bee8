// Stands in for Google Mobile Ads: there is no ad server, so every load is filled at once.
using Android.Content;

namespace Android.Gms.Ads
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new();
    }

    public class AdListener
    {
        public virtual void OnAdLoaded() { }
        public virtual void OnAdClosed() { }
        public virtual void OnAdOpened() { }
        public virtual void OnAdLeftApplication() { }
        public virtual void OnAdFailedToLoad(int errorCode) { }
    }

    public class InterstitialAd
    {
        /// The phone prints it.
        public static InterstitialAd Shown;

        public InterstitialAd(Context con) { }
        public string AdUnitId { get; set; }
        public AdListener AdListener { get; set; }
        public void LoadAd(AdRequest request) => AdListener?.OnAdLoaded();
        /// <summary>
        /// Show only records the ad for the console loop to print; the real InterstitialAd displays
        /// it full screen and calls the listener's OnAdOpened and OnAdClosed, which this stub never
        /// does.
        /// </summary>
        public void Show() => Shown = this;
    }

    public class AdView
    {
        public AdView(Context con) { }
        public AdSize AdSize { get; set; }
        public string AdUnitId { get; set; }
        public bool IsLoaded;
        public void LoadAd(AdRequest request) => IsLoaded = true;
    }
}
