/*
 * Customizes every Forms Label on Android. It loads the label's FontFamily from assets through the
 * shared Framework.FontsCache, as the button and picker renderers do. For an ExtendedLabel it also
 * applies letter spacing and underline.
 */
using System;
using System.Linq;
using Almevel.Xamarin.Plugins.Framework.Abstractions;
using Almevel.Xamarin.Plugins.Framework.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Label), typeof(ExtendedLabelCustomRenderer))]

namespace Almevel.Xamarin.Plugins.Framework.Droid
{
    public class ExtendedLabelCustomRenderer : LabelRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);

            if (!string.IsNullOrEmpty(e.NewElement?.FontFamily))
            {
                try
                {
                    Android.Graphics.Typeface SelectedFont = null;

                    if (Framework.FontsCache.ContainsKey(e.NewElement.FontFamily))
                    {
                        SelectedFont = Framework.FontsCache[e.NewElement.FontFamily];
                    }
                    else
                    {
                        // Takes the first root asset named after the family plus a dot; if none
                        // matches, loading fails inside the try and the label keeps its typeface.
                        var fontname = Context.Assets.List("").FirstOrDefault(p => p.StartsWith($"{e.NewElement.FontFamily}."));

                        SelectedFont = Android.Graphics.Typeface.CreateFromAsset(global::Xamarin.Forms.Forms.Context.ApplicationContext.Assets, fontname);

                        Framework.FontsCache.Add(e.NewElement.FontFamily, SelectedFont);
                    }

                    Control.Typeface = SelectedFont;
                }
                catch (Exception) { }
            }

            if (e.NewElement is ExtendedLabel label)
            {
                // Native letter spacing exists only from Lollipop on, so older devices ignore the
                // value, and zero or negative values are left alone.
                if (label.LetterSpacing > 0 && Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.Lollipop)
                {
                    // Divides by 40 to get Android's em units, e.g. a value of 2 becomes 0.05 em.
                    Control.LetterSpacing = (label.LetterSpacing / 40);
                }

                // The underline is only ever added here; a label with IsUnderline false keeps its
                // current paint flags.
                if (label.IsUnderline)
                {
                    Control.PaintFlags = label.IsUnderline ? Control.PaintFlags | Android.Graphics.PaintFlags.UnderlineText : Control.PaintFlags = Control.PaintFlags & ~Android.Graphics.PaintFlags.UnderlineText;
                }
            }
        }
    }
}
