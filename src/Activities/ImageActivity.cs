/*
 * Shows a screen whose list view holds the Utility.list entries, one per line as "number. name:
 * details", filled once when the activity is created.
 */
using System.Linq;
using Android.App;
using Android.OS;
using Android.Widget;

namespace Phobia.Activities
{
    [Activity(Label = "@string/app_name")]
    public class ImageActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_image);
            // An empty Utility.list leaves the view with an empty string.
            FindViewById<TextView>(Resource.Id.list).Text = string.Join("\n", Utility.list.Select(p => p.number + ". " + p.name + ": " + p.details));
        }
    }
}
