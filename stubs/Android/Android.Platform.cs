// Stand-in for the rest of the Android API that the app calls (graphics, media, OS, logging, views
// and widgets), running on the stand-in device.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Graphics
{
    public class Typeface
    {
        /// <summary>Reads the font file from the assets; a missing or null path throws.</summary>
        public static Typeface CreateFromAsset(AssetManager mgr, string path)
        {
            File.ReadAllBytes(Path.Combine(AssetManager.Root, path));
            return new Typeface();
        }
    }

    [Flags]
    public enum PaintFlags
    {
        UnderlineText = 0x08
    }

    public struct Color
    {
        public Color(int r, int g, int b, int a)
        {
            R = (byte)r;
            G = (byte)g;
            B = (byte)b;
            A = (byte)a;
        }

        public byte R { get; }
        public byte G { get; }
        public byte B { get; }
        public byte A { get; }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable
    {
    }

    public class GradientDrawable : Drawable
    {
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color)
        {
            Color = color;
        }

        public Color Color { get; }
    }
}

namespace Android.Media
{
    public enum RingtoneType
    {
        Notification = 2
    }

    public static class RingtoneManager
    {
        /// <summary>
        /// Every type gives the notification-sound URI; Android returns the default for the
        /// requested type.
        /// </summary>
        public static Net.Uri GetDefaultUri(RingtoneType type) => Net.Uri.Parse("content://settings/system/notification_sound");
    }
}

namespace Android.Net
{
    public class Uri
    {
        readonly string _value;

        Uri(string value)
        {
            _value = value;
        }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public override string ToString() => _value;
    }
}

namespace Android.OS
{
    public class Bundle
    {
        readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public void PutString(string key, string value) => _values[key] = value;

        public string GetString(string key) => _values.TryGetValue(key, out var value) ? value : null;

        public bool ContainsKey(string key) => _values.ContainsKey(key);

        public void Remove(string key) => _values.Remove(key);
    }

    public enum BuildVersionCodes
    {
        Lollipop = 21,
        P = 28
    }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// Always P (28), so a check for Lollipop or newer always passes; Android reports the
            /// running device's API level.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.P;
        }
    }
}

namespace Android.Runtime
{
    /// <summary>Keeps a member from the linker; there is no linker here.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute
    {
    }
}

namespace Android.Util
{
    public static class Log
    {
        public static void Debug(string tag, string msg) => StandInDevice.Print($"D/{tag}: {msg}");

        public static void Error(string tag, string msg) => StandInDevice.Print($"E/{tag}: {msg}");
    }

    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1
    }

    public class DisplayMetrics
    {
        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
        public float Density { get; set; }
    }

    public static class TypedValue
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            return unit == ComplexUnitType.Dip ? value * metrics.Density : value;
        }
    }
}

namespace Android.Views
{
    [Flags]
    public enum GravityFlags
    {
        CenterVertical = 0x10,
        Start = 0x800003,
        End = 0x800005
    }

    [Flags]
    public enum WindowManagerFlags
    {
        Fullscreen = 0x400
    }

    public class WindowManagerLayoutParams
    {
        public WindowManagerFlags Flags { get; set; }
    }

    public class Window
    {
        public WindowManagerLayoutParams Attributes { get; } = new WindowManagerLayoutParams();

        public void AddFlags(WindowManagerFlags flags) => Attributes.Flags |= flags;

        public void ClearFlags(WindowManagerFlags flags) => Attributes.Flags &= ~flags;
    }

    public class View
    {
        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public Resources Resources => Context.Resources;

        public Drawable Background { get; set; }

        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }

        public void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
        }
    }

    public class ViewGroup : View
    {
        readonly List<View> _children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public int ChildCount => _children.Count;

        public void AddView(View child) => _children.Add(child);

        /// <summary>
        /// An index outside 0 to ChildCount - 1 throws here, whereas Android's getChildAt returns
        /// null.
        /// </summary>
        public View GetChildAt(int index) => _children[index];
    }
}

namespace Android.Widget
{
    public class TextView : Views.View
    {
        public TextView(Context context) : base(context)
        {
        }

        public Graphics.Typeface Typeface { get; set; }

        public Views.GravityFlags Gravity { get; set; }

        public Graphics.PaintFlags PaintFlags { get; set; }

        public float LetterSpacing { get; set; }

        /// <summary>The text size in pixels.</summary>
        public float TextSize { get; private set; }

        public bool IsAllCaps { get; private set; }

        public void SetAllCaps(bool allCaps) => IsAllCaps = allCaps;

        public void SetTextSize(ComplexUnitType unit, float size) => TextSize = TypedValue.ApplyDimension(unit, size, Resources.DisplayMetrics);
    }

    /// <summary>Android's buttons are all-caps by default.</summary>
    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
            SetAllCaps(true);
        }
    }

    /// <summary>Its default background draws the underline.</summary>
    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
            Background = new Drawable();
        }
    }

    public class ListView : Views.ViewGroup
    {
        public ListView(Context context) : base(context)
        {
        }
    }
}
