/*
 * Lets an ExtendedViewCell show its SelectedBackgroundColor on Android when it is selected but
 * marked not selectable. GetCellCore stores the native view it builds in _cell, and the
 * property-change handler later paints that stored view.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Views;
using System.ComponentModel;
using Almevel.Xamarin.Plugins.Framework.Abstractions;
using Almevel.Xamarin.Plugins.Framework.Droid;

[assembly: ExportRenderer(typeof(ExtendedViewCell), typeof(CustomViewCellRenderer))]

namespace Almevel.Xamarin.Plugins.Framework.Droid
{
    public class CustomViewCellRenderer : ViewCellRenderer
    {
        /// <summary>
        /// Holds the last native view returned by GetCellCore; it is null until that method has
        /// run.
        /// </summary>
        private global::Android.Views.View _cell;

        protected override void OnCellPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            base.OnCellPropertyChanged(sender, args);

            if (args.PropertyName == "IsSelected")
            {
                if (sender is ExtendedViewCell cell)
                {
                    // Only selected and not selectable together triggers a repaint; deselecting
                    // does not restore the earlier background here.
                    if (cell.IsSelected && cell.Selectable == false)
                    {
                        _cell.Background = new Android.Graphics.Drawables.ColorDrawable(cell.SelectedBackgroundColor.ToAndroid());
                    }
                }
            }
        }

        protected override global::Android.Views.View GetCellCore(Cell item, global::Android.Views.View convertView, ViewGroup parent, global::Android.Content.Context context)
        {
            _cell =  base.GetCellCore(item, convertView, parent, context);

            return _cell;
        }
    }
}
