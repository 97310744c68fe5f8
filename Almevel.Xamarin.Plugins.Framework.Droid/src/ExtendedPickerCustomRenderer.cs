/*
 * Renders an ExtendedPicker on Android without the native background and with the family and size
 * from the picker's Font. The typeface comes from assets through the shared Framework.FontsCache,
 * the same cache that the label and button renderers fill.
 */
using System;
using System.Linq;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Almevel.Xamarin.Plugins.Framework.Abstractions;
using Almevel.Xamarin.Plugins.Framework.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(ExtendedPicker), typeof(ExtendedPickerCustomRenderer))]

namespace Almevel.Xamarin.Plugins.Framework.Droid
{
    public class ExtendedPickerCustomRenderer : global::Xamarin.Forms.Platform.Android.AppCompat.PickerRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement is ExtendedPicker picker)
            {
                Control.Background = null;

                try
                {
                    Android.Graphics.Typeface SelectedFont = null;

                    // There is no empty-family check here, so a null family makes ContainsKey
                    // throw and the catch skips the whole font step.
                    if (Framework.FontsCache.ContainsKey(picker.Font.FontFamily))
                    {
                        SelectedFont = Framework.FontsCache[picker.Font.FontFamily];
                    }
                    else
                    {
                        var fontname = base.Context.Assets.List("").FirstOrDefault(p => p.StartsWith(picker.Font.FontFamily + "."));

                        SelectedFont = Android.Graphics.Typeface.CreateFromAsset(global::Xamarin.Forms.Forms.Context.ApplicationContext.Assets, fontname);

                        Framework.FontsCache.Add(picker.Font.FontFamily, SelectedFont);
                    }
                    // The size is set inside the try, so any font failure also leaves the default
                    // text size; FontSize is applied as dp.
                    Control.SetTextSize(ComplexUnitType.Dip, (float)picker.Font.FontSize);

                    Control.Typeface = SelectedFont;
                }
                catch (Exception) { }
            }
        }
    }
}
