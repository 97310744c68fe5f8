/*
 * Customizes every Forms Button on Android. It loads the element's FontFamily from an app asset
 * and caches each Typeface in the shared Framework.FontsCache. It also turns off the default
 * all-caps text, and for an ExtendedButton it aligns the text to the start or end with padding
 * converted from dp to pixels. Framework.Init must run first so that the cache exists.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Almevel.Xamarin.Plugins.Framework.Droid;

[assembly: ExportRenderer(typeof(Button), typeof(ExtendedButtonCustomRenderer))]

namespace Almevel.Xamarin.Plugins.Framework.Droid
{
    public class ExtendedButtonCustomRenderer : ButtonRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            base.OnElementChanged(e);

            // A button with no FontFamily skips font loading and keeps the platform typeface.
            if (!string.IsNullOrEmpty(e.NewElement?.FontFamily))
            {
                // Any exception during lookup or loading is swallowed, so the control keeps its
                // typeface and nothing is added to the cache.
                try
                {
                    Android.Graphics.Typeface SelectedFont = null;

                    // The cache is keyed by family name, so each family is read from assets once
                    // and then shared with the label and picker renderers.
                    if (Framework.FontsCache.ContainsKey(e.NewElement.FontFamily))
                    {
                        SelectedFont = Framework.FontsCache[e.NewElement.FontFamily];
                    }
                    else
                    {
                        // Takes the first root asset whose name begins with the family plus a dot,
                        // e.g. "Roboto" matches "Roboto.ttf".
                        var fontname = base.Context.Assets.List("").FirstOrDefault(p => p.StartsWith(e.NewElement.FontFamily + "."));
                            SelectedFont = Android.Graphics.Typeface.CreateFromAsset(global::Xamarin.Forms.Forms.Context.ApplicationContext.Assets, fontname);

                        Framework.FontsCache.Add(e.NewElement.FontFamily, SelectedFont);
                    }

                    Control.Typeface = SelectedFont;
                }
                catch (Exception) { }

            }

            Control.SetAllCaps(false);

            if (e.NewElement is Abstractions.ExtendedButton btn)
            {
                // Only Start and End change the gravity and one side's padding; any other
                // alignment keeps what the base renderer set.
                if (btn.HorizontalContentAlignment == TextAlignment.Start)
                {
                    Control.Gravity = Android.Views.GravityFlags.CenterVertical | Android.Views.GravityFlags.Start;
                    // Converts dp to pixels: 10 dp at density 2 gives 20, and the int cast drops
                    // any fraction.
                    var buttonPaddingLeft = TypedValue.ApplyDimension(ComplexUnitType.Dip, (float)btn.ButtonPaddingLeft, Resources.DisplayMetrics);
                    Control.SetPadding((int)buttonPaddingLeft, Control.PaddingTop, Control.PaddingRight, Control.PaddingBottom);
                }
                else if (btn.HorizontalContentAlignment == TextAlignment.End)
                {
                    Control.Gravity = Android.Views.GravityFlags.CenterVertical | Android.Views.GravityFlags.End;
                    var buttonPaddingRight = TypedValue.ApplyDimension(ComplexUnitType.Dip, (float)btn.ButtonPaddingRight, Resources.DisplayMetrics);
                    Control.SetPadding(Control.PaddingLeft, Control.PaddingTop, (int)buttonPaddingRight, Control.PaddingBottom);
                }
            }
        }
    }
}
