using Xamarin.Forms;

namespace Almevel.Xamarin.Plugins.Framework.Abstractions
{
    public static class AppExtended
    {
        /// <summary>
        /// The screen size in dp, set by the platform's Framework.Init.
        /// </summary>
        public static Size ScreenSize { get; set; }
    }
}
