// Stand-in for Android's Android.Content API (contexts, intents, receivers, shared preferences,
// assets and resources, package information), running on the stand-in device.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;

namespace Android.Content
{
    public class Context
    {
        public const string NotificationService = "notification";

        static readonly ConcurrentDictionary<string, SharedPreferences> _preferences = new ConcurrentDictionary<string, SharedPreferences>();

        public virtual Context ApplicationContext => StandInDevice.Application;

        public AssetManager Assets { get; } = new AssetManager();

        public Resources Resources { get; } = new Resources();

        public ApplicationInfo ApplicationInfo { get; } = new ApplicationInfo();

        public PackageManager PackageManager { get; } = new PackageManager();

        public object GetSystemService(string name)
        {
            // Only the notification service exists here and every other name gives null, whereas
            // Android returns its other system services by name.
            return name == NotificationService ? new NotificationManager() : null;
        }

        /// <summary>Preferences live as long as the device's process.</summary>
        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            return _preferences.GetOrAdd(name, _ => new SharedPreferences());
        }
    }

    public enum FileCreationMode
    {
        Private = 0
    }

    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);

        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);

        void Apply();
    }

    /// <summary>Edits are written at once; Apply has nothing left to do.</summary>
    class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
    {
        readonly ConcurrentDictionary<string, string> _values = new ConcurrentDictionary<string, string>();

        public string GetString(string key, string defValue) => _values.TryGetValue(key, out var value) && value != null ? value : defValue;

        public ISharedPreferencesEditor Edit() => this;

        public ISharedPreferencesEditor PutString(string key, string value)
        {
            _values[key] = value;
            return this;
        }

        public void Apply()
        {
        }
    }

    [Flags]
    public enum ActivityFlags
    {
        SingleTop = 0x20000000
    }

    public class Intent
    {
        Bundle _extras;

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(Context packageContext, Type type)
        {
            Component = type;
        }

        public string Action { get; }

        /// <summary>The activity class the intent starts.</summary>
        public Type Component { get; }

        public ActivityFlags Flags { get; private set; }

        /// <summary>Null while the intent has no extras.</summary>
        public Bundle Extras => _extras;

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            (_extras ?? (_extras = new Bundle())).PutString(name, value);
            return this;
        }

        public bool HasExtra(string name) => _extras?.ContainsKey(name) ?? false;

        public string GetStringExtra(string name) => _extras?.GetString(name);

        public void RemoveExtra(string name) => _extras?.Remove(name);
    }

    public abstract class BroadcastReceiver
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public string Permission;
    }

    public class DialogClickEventArgs : EventArgs
    {
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400
    }

    public enum LaunchMode
    {
        Multiple = 0,
        SingleTop = 1,
        SingleTask = 2
    }

    public class PackageManager
    {
    }

    public class ApplicationInfo
    {
        /// <summary>The application label from the manifest.</summary>
        public string LoadLabel(PackageManager pm) => StandInDevice.Label;
    }
}

namespace Android.Content.Res
{
    /// <summary>The app's Assets/ files, copied beside the build.</summary>
    public class AssetManager
    {
        internal static string Root => Path.Combine(AppContext.BaseDirectory, "Assets");

        public string[] List(string path)
        {
            var folder = Path.Combine(Root, path);
            return Directory.Exists(folder) ? Directory.GetFileSystemEntries(folder).Select(Path.GetFileName).ToArray() : new string[0];
        }
    }

    public class Resources
    {
        /// <summary>
        /// Fixed at 1080 by 1920 pixels and density 3, which is 360 by 640 dp, for every context;
        /// Android reports the real display.
        /// </summary>
        public Util.DisplayMetrics DisplayMetrics { get; } = new Util.DisplayMetrics { WidthPixels = 1080, HeightPixels = 1920, Density = 3.0f };

        /// <summary>The app's drawables are shape XML; each loads as a GradientDrawable.</summary>
        public Graphics.Drawables.Drawable GetDrawable(int id) => new Graphics.Drawables.GradientDrawable();
    }
}
