/*
 * Switches the current Android activity into and out of full-screen mode, hiding the Forms title
 * bar while the window's fullscreen flag is set. Both methods need Forms.Context to be an
 * Activity, or the cast throws.
 */
using Android.App;
using Android.Views;
using Xamarin.Forms;
using Almevel.Xamarin.Plugins.Framework.Abstractions;

namespace Almevel.Xamarin.Plugins.Framework.Droid
{
    public class ExtendedDevice : IExtendedDevice
    {
        public void SetFullScreen()
        {
            var activity = (Activity)global::Xamarin.Forms.Forms.Context;

            global::Xamarin.Forms.Forms.SetTitleBarVisibility(AndroidTitleBarVisibility.Never);

            activity.Window.AddFlags(WindowManagerFlags.Fullscreen);
        }

        public void ClearFullScreen()
        {
            var activity = (Activity)global::Xamarin.Forms.Forms.Context;

            activity.Window.ClearFlags(WindowManagerFlags.Fullscreen);

            global::Xamarin.Forms.Forms.SetTitleBarVisibility(AndroidTitleBarVisibility.Default);
        }
    }
}
