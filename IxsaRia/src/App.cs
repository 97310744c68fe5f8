using IxsaRia.Core.Helpers;
using IxsaRia.Pages;
using Xamarin.Forms;

namespace IxsaRia
{
    public class App : Application
    {
        /// <summary>
        /// The screen size in pixels, set by the platform; AppExtended.ScreenSize keeps it in dp.
        /// </summary>
        public static Size ScreenSize { get; set; }

        public App()
        {
            MainPage = new NavigationPage(new HomePage());
        }

        protected override void OnStart()
        {
            TimersHelper.StartTvGuideTimer();
        }
    }
}
