/*
 * Gives a StackLayout a rounded background drawable on Android when its direct parent is a
 * BorderViewContainer; other stack layouts keep the default look.
 */
using Almevel.Xamarin.Plugins.Framework.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Almevel.Xamarin.Plugins.Framework.Droid;

[assembly: ExportRenderer(typeof(StackLayout), typeof(CustomStackLayoutRenderer))]

namespace Almevel.Xamarin.Plugins.Framework.Droid
{
    public class CustomStackLayoutRenderer : VisualElementRenderer<StackLayout>
    {
        protected override void OnElementChanged(ElementChangedEventArgs<StackLayout> e)
        {
            base.OnElementChanged(e);

            // NewElement is null when the renderer is detached, so the null-conditional check
            // skips the drawable then.
            if (e.NewElement?.Parent is BorderViewContainer)
            {
                Background = this.Resources.GetDrawable(Resource.Drawable.shape_rounded);
            }
        }
    }
}
