/*
 * Registers this renderer for every ListView in the app through the assembly export attribute,
 * replacing the default renderer while leaving all setup to it.
 */
using Almevel.Xamarin.Plugins.Framework.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(ListView), typeof(ExtendedListViewCustomRenderer))]

namespace Almevel.Xamarin.Plugins.Framework.Droid
{
    /// <summary>
    /// Adds nothing beyond the base list view renderer.
    /// </summary>
    public class ExtendedListViewCustomRenderer : ListViewRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<ListView> e)
        {
            // Keep this call first, as the other renderers here do: they read Control only after
            // it.
            base.OnElementChanged(e);
        }
    }
}
