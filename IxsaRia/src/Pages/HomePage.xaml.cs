/*
 * Home screen whose button opens the TV guide.
 */
using System;
using Xamarin.Forms;

namespace IxsaRia.Pages
{
    public partial class HomePage : ContentPage
    {
        public HomePage()
        {
            InitializeComponent();
        }

        void TvGuideButton_OnClicked(object sender, EventArgs e)
        {
            // Works only inside a NavigationPage, as App sets up.
            Navigation.PushAsync(new TvGuidePage());
        }
    }
}
