/*
 * Drives the app through the stub host in one pass. It starts MainActivity, checks the first and
 * fifth Utility.list entries and the interstitial that starting leaves recorded, and builds a
 * banner. It then taps a1, a2 and a3, checking the list screen, the store link and the share
 * chooser, and presses Back until the stack is empty. Activity.Stack, Activity.Taken and
 * InterstitialAd.Shown are static, so the test relies on them starting empty.
 */
using Android.App;
using Android.Content;
using Android.Gms.Ads;
using Android.Widget;
using Phobia;
using Phobia.Activities;
using Xunit;

public class AppTests
{
    [Fact]
    public void StartAdsListRateShareAndBack()
    {
        new Activity().StartActivity(typeof(MainActivity));
        var main = (MainActivity)Activity.Stack.Peek();
        Assert.Equal("Arachnophobia", Utility.list[0].name);
        Assert.Equal("5", Utility.list[4].number);
        Assert.Equal("ca-app-pub-3940256099942544/1033173712", InterstitialAd.Shown.AdUnitId);
        var banner = AdWrapper.ConstructStandardBanner(main, AdSize.Banner, "b").CustomBuild();
        Assert.True(banner.IsLoaded && banner.AdSize == AdSize.Banner && banner.AdUnitId == "b");
        main.FindViewById<TextView>(Resource.Id.a1).PerformClick();
        var list = Assert.IsType<ImageActivity>(Activity.Stack.Peek());
        Assert.All(Utility.list, p => Assert.Contains(p.number + ". " + p.name + ": " + p.details, list.FindViewById<TextView>(Resource.Id.list).Text));
        list.OnBackPressed();
        Assert.Same(main, Activity.Stack.Peek());
        var store = "https://play.google.com/store/apps/details?id=com.example.phobia";
        main.FindViewById<TextView>(Resource.Id.a2).PerformClick();
        Assert.Equal(store, Activity.Taken[^1].Data.ToString());
        main.FindViewById<TextView>(Resource.Id.a3).PerformClick();
        // The shared text only has to end with the store link.
        Assert.EndsWith(store, Activity.Taken[^1].Target.Extras[Intent.ExtraText]);
        // The stub refuses non-http links that have no chooser, so this market link is expected to
        // report false.
        Assert.False(main.LaunchApp("market://details?id=x").Result);
        main.OnBackPressed();
        Assert.Empty(Activity.Stack);
    }
}
