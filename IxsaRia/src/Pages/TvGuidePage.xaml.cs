using System;
using System.Linq;
using IxsaRia.Core.Services;
using IxsaRia.Models;
using Xamarin.Forms;

namespace IxsaRia.Pages
{
    public partial class TvGuidePage : ContentPage
    {
        /// <summary>
        /// Lists the guide as it stands when the page opens, or the no-connection text when it is empty.
        /// </summary>
        public TvGuidePage()
        {
            InitializeComponent();

            var guide = TvGuideService.Instance.TvGuide;
            var now = DateTime.Now;
            var entries = guide.Select((entry, i) => new TvGuideEntryBindable
            {
                Date = entry.Date,
                Program = entry.Program,
                IsFirstProgramOfTheDay = i == 0 || guide[i - 1].Date.Date != entry.Date.Date,
                // On air: started, and the next programme has not.
                Selected = entry.Date <= now && (i == guide.Count - 1 || guide[i + 1].Date > now)
            }).ToList();

            GuideList.ItemsSource = entries;
            NoConnection.IsVisible = entries.Count == 0;
        }
    }
}
