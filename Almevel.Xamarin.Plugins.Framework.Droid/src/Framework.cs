/*
 * Holds state shared by the Android renderers. Init must run before any renderer loads a font,
 * since FontsCache stays null until then.
 */
using System.Collections.Generic;
using Android.Graphics;
using Almevel.Xamarin.Plugins.Framework.Abstractions;
using Plugin.Iconize;
using Plugin.Iconize.Fonts;

namespace Almevel.Xamarin.Plugins.Framework.Droid
{
    public static class Framework
    {
        public static Dictionary<string, Android.Graphics.Typeface> FontsCache { get; set; }

        public static void Init()
        {
            // Stores the screen size in dp, e.g. a 1080 by 1920 pixel screen at density 3 gives
            // 360 by 640.
            AppExtended.ScreenSize = new global::Xamarin.Forms.Size(global::Xamarin.Forms.Forms.Context.Resources.DisplayMetrics.WidthPixels / global::Xamarin.Forms.Forms.Context.Resources.DisplayMetrics.Density, global::Xamarin.Forms.Forms.Context.Resources.DisplayMetrics.HeightPixels / global::Xamarin.Forms.Forms.Context.Resources.DisplayMetrics.Density);

            FontsCache = new Dictionary<string, Typeface>();

            Iconize.With(new FontAwesomeModule());
        }
    }
}
