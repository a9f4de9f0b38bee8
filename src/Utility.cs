/*
 * Holds app-wide state and ad helpers. Utility keeps a static context and the phobia list
 * deserialized from the phobialist.xml asset, and loads a full-page ad through AdWrapper. The ad
 * is created with the unit ID, given an adlistener whose AdLoaded event calls Show, and then its
 * request is sent, so display happens only after a successful load. adlistener turns SDK callbacks
 * into C# events, and PhobiaList is the element type the XML serializer fills.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

using Android.Content;
using Android.Widget;
using Android.Gms.Ads;

namespace Phobia
{
    public static class Utility
    {
        /// Google's test unit, which serves only test ads.
        const string InterstitialUnitID = "ca-app-pub-3940256099942544/1033173712";

        /// <summary>
        /// Set by MainActivity.OnCreate. loadlist dereferences it, so it must be assigned first.
        /// </summary>
        public static Context con;
        public static List<PhobiaList> list;

        public static void loadlist()
        {
            // The using declaration disposes the stream when the method ends, after
            // deserialization. Each call replaces list with a new instance.
            using var stream = con.Assets.Open("phobialist.xml");
            list = (List<PhobiaList>)new XmlSerializer(typeof(List<PhobiaList>)).Deserialize(stream);
        }

        public static void LoadInterstitial(Context con)
        {
            var ad = AdWrapper.ConstructFullPageAd(con, InterstitialUnitID);
            var listener = new adlistener();
            // Show is subscribed before the request is sent, so the ad appears as soon as loading
            // completes.
            listener.AdLoaded += ad.Show;
            ad.AdListener = listener;
            ad.CustomBuild();
        }
    }

    public static class AdWrapper
    {
        public static InterstitialAd ConstructFullPageAd(Context con , string UnitID)
        {
            
            return new InterstitialAd(con)
            {
                AdUnitId = UnitID
            };
        }
         
        public static AdView ConstructStandardBanner(Context con , AdSize adsize , string UnitID)
        {
            AdView adview = new AdView(con);
            adview.AdSize = adsize;
            adview.AdUnitId = UnitID;
            return adview;
        }
         
        /// <summary>
        /// This extension sends a default request with no targeting. It returns the same instance
        /// so calls can chain.
        /// </summary>
        public static InterstitialAd CustomBuild(this InterstitialAd ad)
        {
            AdRequest.Builder request = new AdRequest.Builder();
            ad.LoadAd(request.Build());
            return ad;
        }
 
        public static AdView CustomBuild(this AdView ad)
        {
            AdRequest.Builder request = new AdRequest.Builder();
            ad.LoadAd(request.Build());
            return ad;
        }
    }
 
    class adlistener : AdListener
    {
        public delegate void AdLoadedEvent();
        public event AdLoadedEvent AdLoaded;

        public delegate void AdClosedEvent();
        public event AdClosedEvent AdClosed;

        public delegate void AdOpenedEvent();
        public event AdOpenedEvent AdOpened;

        public delegate void AdLeftApplication();
        public event AdLeftApplication AdLeftApp;

        /// <summary>
        /// Each override raises its event only when a handler is attached, then runs the base
        /// behaviour.
        /// </summary>
        public override void OnAdLoaded()
        {
            if (AdLoaded != null)
            {
                AdLoaded();
            }
            base.OnAdLoaded();
        }
        public override void OnAdClosed()
        {
            if (AdClosed != null)
            {
                AdClosed();
            }
            base.OnAdClosed();
        }
        public override void OnAdOpened()
        {
            if (AdOpened != null)
            {
                AdOpened();
            }
            base.OnAdOpened();
        }
        public override void OnAdLeftApplication()
        {
            if (AdLeftApp != null)
            {
                AdLeftApp();
            }
            base.OnAdLeftApplication();
        }
        /// <summary>
        /// No event is raised on failure, so an ad that fails to load is never shown.
        /// </summary>
        public override void OnAdFailedToLoad(int errorCode)
        {
        }
    }

    /// <summary>
    /// Has a public parameterless constructor and settable properties, as XmlSerializer needs. Each
    /// property maps to a same-named element and is read as a string.
    /// </summary>
    public class PhobiaList
    {
        public string details { get; set; }
        public string name    { get; set; }
        public string number  { get; set; } 
    }
}
