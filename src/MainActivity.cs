/*
 * Acts as the launcher screen. On creation it stores itself as Utility's shared context, loads the
 * phobia list from the XML asset, hides the action bar and wires three text views: one opens the
 * image screen, one opens the app's Play Store page and one shares a store link. It then requests
 * an interstitial ad that shows itself once loaded. Pressing back finishes this activity and those
 * below it in the task with the same affinity.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Content;
using Android.Widget;
using Phobia.Activities;
using Android.Net;
using Android.Gms.Ads;
using System.Xml.Serialization;

namespace Phobia
{
    [Activity(Label = "@string/app_name", MainLauncher = true)]
    public class MainActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {

            base.OnCreate(savedInstanceState);

            // This must come before loadlist, which opens the asset through this shared context.
            Utility.con = this;
            Utility.loadlist();

            SetContentView(Resource.Layout.activity_main);

            this.ActionBar.Hide();

            TextView phobias = FindViewById<TextView>(Resource.Id.a1);
            TextView rateUs = FindViewById<TextView>(Resource.Id.a2);
            TextView share = FindViewById<TextView>(Resource.Id.a3);


            // Each handler is attached once per creation, so a recreated activity gets fresh
            // handlers on its new views.
            phobias.Click += delegate { StartActivity(typeof(ImageActivity)); };
            rateUs.Click += delegate
            {
                var uri = "https://play.google.com/store/apps/details?id=" + PackageName;
                // The returned task is ignored here; a missing handler for the link only yields
                // false.
                LaunchApp(uri);
            };
            share.Click += delegate
            {
                shareTextUrl();
            };

            // The ad loads asynchronously, so it may appear over this screen after layout is done.
            Utility.LoadInterstitial(this);
        }

        public override void OnBackPressed()
        {
            this.FinishAffinity();
        }

        void shareTextUrl()
        {
            string shareBody = "Download amazing app introducing different types of phobia : ";
            Intent sharingIntent = new Intent(Android.Content.Intent.ActionSend);
            sharingIntent.SetType("text/plain");
            sharingIntent.PutExtra(Android.Content.Intent.ExtraText, shareBody + "https://play.google.com/store/apps/details?id=" + PackageName);
            StartActivity(Intent.CreateChooser(sharingIntent, "Share link!"));
        }
        /// <summary>
        /// The task is always already completed. Its result is true when an activity accepted the
        /// view intent and false when none can handle the URI. Exceptions of any other type
        /// propagate.
        /// </summary>
        public Task<bool> LaunchApp(string uri)
        {
            var LaunchState = false;
            try
            {
                var webpage = Android.Net.Uri.Parse(uri);
                var intent = new Android.Content.Intent(Android.Content.Intent.ActionView, webpage);
                StartActivity(intent);
                LaunchState = true;

            }
            catch (ActivityNotFoundException)
            {
                LaunchState = false;
            }
            return Task.FromResult(LaunchState);
        }
    }
}
