// Stand-in for the phone itself, which does not exist here: a 1080 x 1920 px device at density 3.0
// on API level 28 that starts activities, delivers intents and broadcasts, keeps notifications and
// shared preferences for the process, and prints its screen, log and dialogs to the console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;

namespace Android
{
    public static class StandInDevice
    {
        static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        static readonly List<Activity> _running = new List<Activity>();
        static readonly List<Action> _posted = new List<Action>();
        static readonly Lazy<XElement> _manifest = new Lazy<XElement>(() => XElement.Load(Path.Combine(AppContext.BaseDirectory, "Properties", "AndroidManifest.xml")));
        static Assembly _app;

        /// <summary>Everything the device printed, in order.</summary>
        public static List<string> Printed { get; } = new List<string>();

        /// <summary>Notifications shown, by id; a newer one with the same id replaces the older.</summary>
        public static Dictionary<int, Notification> Notifications { get; } = new Dictionary<int, Notification>();

        public static Application Application { get; } = new Application();

        /// <summary>The installed app's manifest, shipped beside the build as Properties/AndroidManifest.xml.</summary>
        public static XElement Manifest => _manifest.Value;

        public static string PackageName => (string)Manifest.Attribute("package");

        public static string Label => (string)Manifest.Element("application")?.Attribute(AndroidNs + "label");

        public static IEnumerable<string> Permissions =>
            Manifest.Elements("uses-permission").Select(p => (string)p.Attribute(AndroidNs + "name"));

        /// <summary>The sender id the app last registered with GCM; Google's servers push from it.</summary>
        internal static string GcmSender { get; set; }

        public static void Print(string line)
        {
            lock (Printed)
            {
                Printed.Add(line);
                Console.WriteLine(line);
            }
        }

        /// <summary>
        /// The launcher: ends whatever of the app runs, then starts its MainLauncher activity.
        /// </summary>
        public static Activity Launch(Assembly app)
        {
            _app = app;
            var launcher = app.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)
                ?? throw new InvalidOperationException("The app has no MainLauncher activity.");
            Kill();
            return StartActivity(new Intent(Application, launcher));
        }

        /// <summary>Ends the app's activities, as when the system reclaims the process.</summary>
        public static void Kill()
        {
            _running.Clear();
        }

        /// <summary>
        /// A running SingleTask or SingleTop activity of the intent's class gets it through OnNewIntent;
        /// otherwise a new activity is created with it.
        /// </summary>
        public static Activity StartActivity(Intent intent)
        {
            var running = _running.LastOrDefault(a => a.GetType() == intent.Component);
            var mode = intent.Component.GetCustomAttribute<ActivityAttribute>()?.LaunchMode ?? LaunchMode.Multiple;
            if (running != null && (mode != LaunchMode.Multiple || intent.Flags.HasFlag(ActivityFlags.SingleTop)))
            {
                running.PerformNewIntent(intent);
            }
            else
            {
                running = (Activity)Activator.CreateInstance(intent.Component);
                _running.Add(running);
                running.PerformCreate(intent);
            }
            RunPosted();
            return running;
        }

        /// <summary>Queues work for the main thread, run once the current call into the app returns.</summary>
        internal static void Post(Action action)
        {
            _posted.Add(action);
        }

        static void RunPosted()
        {
            while (_posted.Count > 0)
            {
                var action = _posted[0];
                _posted.RemoveAt(0);
                action();
            }
        }

        /// <summary>Hands the intent to every receiver of the app whose IntentFilter takes its action in this package.</summary>
        public static void SendBroadcast(Intent intent)
        {
            foreach (var type in _app.GetTypes().Where(t => typeof(BroadcastReceiver).IsAssignableFrom(t)))
            {
                if (type.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(intent.Action) && (f.Categories?.Contains(PackageName) ?? true)))
                {
                    ((BroadcastReceiver)Activator.CreateInstance(type)).OnReceive(Application, intent);
                }
            }
            RunPosted();
        }

        /// <summary>A push message as Google's servers deliver it; a null message sends the push without one.</summary>
        public static void Push(string message)
        {
            var intent = new Intent("com.google.android.c2dm.intent.RECEIVE").PutExtra("from", GcmSender);
            if (message != null)
            {
                intent.PutExtra("message", message);
            }
            SendBroadcast(intent);
        }

        internal static void Notify(int id, Notification notification)
        {
            Notifications[id] = notification;
            Print($"notification {id}: {notification.Title}: {notification.Text}");
        }

        /// <summary>The user taps a notification: an auto-cancel one goes away, and its content intent is sent.</summary>
        public static void TapNotification(int id)
        {
            var notification = Notifications[id];
            if (notification.AutoCancel)
            {
                Notifications.Remove(id);
            }
            notification.ContentIntent?.Send();
        }
    }
}
