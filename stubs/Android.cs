// Stands in for the Android host (Mono.Android).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Gms.Ads;
using Android.OS;
using Android.Widget;

namespace Android.OS
{
    public class Bundle { }
}

namespace Android.Widget
{
    public class TextView
    {
        public string Text { get; set; }
        public event EventHandler Click;
        public void PerformClick() => Click?.Invoke(this, EventArgs.Empty);
    }
}

namespace Android.Net
{
    public class Uri
    {
        string text;
        public static Uri Parse(string text) => new Uri { text = text };
        public override string ToString() => text;
    }
}

namespace Android.Content
{
    public class ActivityNotFoundException : Exception { }

    public class AssetManager
    {
        public Stream Open(string name) => File.OpenRead(Context.Find("Assets/" + name));
    }

    public class Context
    {
        internal static string Find(string path) => Path.Combine(AppContext.BaseDirectory, path);
        public AssetManager Assets { get; } = new();
        public string PackageName => XDocument.Load(Find("Properties/AndroidManifest.xml")).Root.Attribute("package").Value;
    }

    public class Intent
    {
        /// <summary>
        /// These names are short here; Android's are "android.intent.action.SEND",
        /// "android.intent.action.VIEW" and "android.intent.extra.TEXT".
        /// </summary>
        public const string ActionSend = "SEND", ActionView = "VIEW", ExtraText = "TEXT";
        public string Action, Type, Title;
        public Net.Uri Data;
        public Intent Target;
        public Dictionary<string, string> Extras = new();

        public Intent(string action, Net.Uri data = null) => (Action, Data) = (action, data);

        public void SetType(string type) => Type = type;
        public void PutExtra(string name, string value) => Extras[name] = value;
        public static Intent CreateChooser(Intent target, string title) => new("CHOOSER") { Target = target, Title = title };
    }
}

namespace Android.App
{
    public class ActivityAttribute : Attribute
    {
        public string Label;
        public bool MainLauncher;
    }

    public class ActionBar
    {
        public void Hide() { }
    }

    public class Activity : Context
    {
        public static readonly Stack<Activity> Stack = new();
        /// What the phone's only other apps, the chooser and a browser, took.
        public static readonly List<Intent> Taken = new();
        readonly Dictionary<string, TextView> views = new();
        public ActionBar ActionBar { get; } = new();

        protected virtual void OnCreate(Bundle savedInstanceState) { }

        public void StartActivity(Type type)
        {
            var activity = (Activity)Activator.CreateInstance(type);
            Stack.Push(activity);
            activity.OnCreate(null);
        }

        public void StartActivity(Intent intent)
        {
            var link = intent.Data + "";
            if (intent.Target == null && !link.StartsWith("http://") && !link.StartsWith("https://"))
            {
                // Android looks for an installed app that can handle the intent; this stub accepts
                // only chooser intents and http or https links.
                throw new ActivityNotFoundException();
            }
            Taken.Add(intent);
        }

        public virtual void OnBackPressed() => Stack.Pop();
        public void FinishAffinity() => Stack.Clear();

        static string Name(Type type, int id) => type.GetFields().First(f => (int)f.GetValue(null) == id).Name;

        public void SetContentView(int layout)
        {
            XNamespace android = "http://schemas.android.com/apk/res/android";
            var file = Find("Resources/layout/" + Name(typeof(Phobia.Resource.Layout), layout) + ".xml");
            foreach (var view in XDocument.Load(file).Descendants().Where(e => e.Attribute(android + "id") != null))
            {
                // Every element with an android:id becomes a plain TextView holding only its
                // android:text, whatever the element's type, where Android inflates the real view
                // classes.
                views[view.Attribute(android + "id").Value.Split('/')[1]] = new TextView { Text = (string)view.Attribute(android + "text") };
            }
        }

        /// <summary>
        /// An id missing from the loaded layout throws KeyNotFoundException here, where Android's
        /// FindViewById returns null.
        /// </summary>
        public T FindViewById<T>(int id) where T : TextView => (T)views[Name(typeof(Phobia.Resource.Id), id)];

        /// The phone: a view's id taps that view, an empty line or the end of input presses Back.
        public static void Main()
        {
            new Activity().StartActivity(typeof(Activity).Assembly.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true));
            while (Stack.Count > 0)
            {
                var top = Stack.Peek();
                Console.WriteLine("== " + top.GetType().Name + string.Concat(top.views.Select(v => $"\n[{v.Key}] {v.Value.Text}")));
                foreach (var intent in Taken)
                {
                    Console.WriteLine(intent.Target == null ? "browser: " + intent.Data : $"chooser {intent.Title}: {intent.Target.Extras[Intent.ExtraText]}");
                }
                Taken.Clear();
                if (InterstitialAd.Shown != null)
                {
                    Console.WriteLine("ad shown: " + InterstitialAd.Shown.AdUnitId);
                    InterstitialAd.Shown = null;
                }
                var line = Console.ReadLine();
                if (string.IsNullOrEmpty(line))
                {
                    top.OnBackPressed();
                }
                else if (top.views.TryGetValue(line, out var view))
                {
                    view.PerformClick();
                }
            }
        }
    }
}
