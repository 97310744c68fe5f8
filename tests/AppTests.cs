using System;
using System.Linq;
using Android;
using IxsaRia.Controls;
using IxsaRia.Core.Services;
using IxsaRia.Helpers;
using IxsaRia.Models;
using IxsaRia.Pages;
using IxsaRia.Resources;
using Xamarin.Forms;
using Xunit;

namespace IxsaRia.Tests
{
    public class AppTests
    {
        [Fact]
        public void StartShowsTheHomePageAndTheTimerFillsTheGuide()
        {
            Stage.ResetGuide();
            Stage.UseCms();
            var mark = StandInDevice.Printed.Count;

            Stage.Launch();

            Assert.IsType<HomePage>(Stage.CurrentPage);
            var screen = Stage.PrintedSince(mark);
            // Show prints the page's type name as a header line and then renders the children in
            // order, so the line right after that header is the first visible Label or Button
            // text; the app title is expected there.
            Assert.Equal(Strings.AppTitle, screen[screen.IndexOf("--- HomePage ---") + 1]);
            Assert.Contains(Strings.TvGuide, screen);
            // The test does not expect the guide to be filled the moment Launch returns, so
            // WaitFor checks the count rather than reading it once.
            Assert.True(Stage.WaitFor(() => TvGuideService.Instance.TvGuide.Count > 0));
        }

        [Fact]
        public void TheArrowButtonOpensTheGuideWithTheProgrammeOnAirSelected()
        {
            Stage.UseCms();
            // Update runs before the launch, so the guide page opened by the tap has entries to
            // list.
            TvGuideService.Instance.Update();
            Stage.Launch();
            var arrow = Stage.Find<ArrowButton>(Stage.CurrentPage);
            var clicks = 0;
            arrow.Clicked += (s, e) => clicks++;
            var mark = StandInDevice.Printed.Count;

            // Tapping the label inside the arrow must raise the arrow's Clicked event once and
            // also open the guide; the tap on its Button below must count as a second click.
            Stage.Tap(Stage.Find<Label>(arrow));

            Assert.Equal(1, clicks);
            var page = Assert.IsType<TvGuidePage>(Stage.CurrentPage);
            var entries = Stage.Find<ListView>(page).ItemsSource.Cast<TvGuideEntryBindable>().ToList();
            Assert.Equal(TvGuideService.Instance.TvGuide.Select(e => e.Program), entries.Select(e => e.Program));
            // The first entry starts a day, so its Hour is the upper-case weekday plus the time,
            // for example "MONDAY 20:15" for a Monday at 20:15 under an English culture.
            Assert.Equal(entries[0].Date.ToString("dddd").ToUpper() + " " + entries[0].Date.ToString("HH:mm"), entries[0].Hour);
            // The first day-start is skipped because the guide begins six hours back and need not
            // start at 06:00; every later day must start at 06:00.
            Assert.All(entries.Where(e => e.IsFirstProgramOfTheDay).Skip(1), e => Assert.Equal(TimeSpan.FromHours(6), e.Date.TimeOfDay));
            var onAir = Assert.Single(entries, e => e.Selected);
            // The selected entry has started, and no other entry started between it and now, so it
            // is the latest programme already on air.
            Assert.True(onAir.Date <= DateTime.Now && entries.All(e => e.Date <= onAir.Date || e.Date > DateTime.Now));
            // The selected programme's name shows up in the output because the list renderer
            // renders each cell and prints its labels.
            Assert.Contains(onAir.Program, Stage.PrintedSince(mark));
            Assert.False(Stage.Find<NoConnectionFrame>(page).IsVisible);

            Stage.Tap(Stage.Find<Button>(arrow));
            Assert.Equal(2, clicks);
        }

        [Fact]
        public void WithoutAGuideTheGuidePageShowsNoConnection()
        {
            Stage.CmsUnreachable();
            // With the CMS unreachable, Update leaves an empty guide, so the page opened by the
            // tap shows its no-connection frame and prints that text.
            TvGuideService.Instance.Update();
            Stage.Launch();
            var mark = StandInDevice.Printed.Count;

            Stage.Tap(Stage.Find<ArrowButton>(Stage.CurrentPage));

            Assert.True(Stage.Find<NoConnectionFrame>(Stage.CurrentPage).IsVisible);
            Assert.Contains(Strings.NoConnection, Stage.PrintedSince(mark));
        }

        [Fact]
        public void TheBackButtonPopsThePageThenRaisesBackPressed()
        {
            Stage.Launch();
            Stage.Tap(Stage.Find<ArrowButton>(Stage.CurrentPage));
            var header = Stage.Find<HeaderControl>(Stage.CurrentPage);
            Page shownWhenPressed = null;
            // The handler records which page is current at the moment BackPressed is raised.
            header.BackPressed += (s, e) => shownWhenPressed = Stage.CurrentPage;

            Stage.Tap(header.FindByName<Button>("BtnBack"));

            // A HomePage here means the guide page was already popped when the event fired.
            Assert.IsType<HomePage>(shownWhenPressed);
        }

        [Fact]
        public void TheHeaderShowsTheDateAndCentresTheTitleWithoutIt()
        {
            Stage.Launch();
            // The header is built on its own, not on a shown page; its date label starts hidden.
            var header = new HeaderControl { Title = "Title" };
            var date = header.FindByName<Label>("LbDate");
            var title = header.FindByName<Label>("LbTitle");
            Assert.False(date.IsVisible);

            header.Date = new DateTime(2026, 12, 24, 20, 15, 0);
            // The date is formatted as day.month.year hours:minutes, so 24 December 2026 at 20:15
            // reads "24.12.2026 20:15", and setting a date also shows the label.
            Assert.Equal("24.12.2026 20:15", date.Text);
            Assert.True(date.IsVisible);

            header.ShowDate = false;
            Assert.False(date.IsVisible);
            // Without the date the title is centred vertically; with the date it aligns to the
            // start.
            Assert.Equal(TextAlignment.Center, title.VerticalTextAlignment);
            header.ShowDate = true;
            Assert.Equal(TextAlignment.Start, title.VerticalTextAlignment);
        }

        [Fact]
        public void ThePhoneButtonCallsTheStation()
        {
            Stage.Launch();
            var mark = StandInDevice.Printed.Count;

            Stage.Tap(Stage.Find<PhoneButton>(Stage.CurrentPage));

            // The station's number is opened as a tel: URI, which the platform services print as
            // "open: " followed by the URI.
            Assert.Contains("open: tel:" + Strings.TelephonNumber, Stage.PrintedSince(mark));
        }

        [Fact]
        public void AGuideEntryShowsItsHourAndColoursBySelection()
        {
            Stage.Launch();
            var entry = new TvGuideEntryBindable { Date = new DateTime(2026, 12, 14, 20, 15, 0) };
            var labels = new TvGuideCell { BindingContext = entry }.Children.Cast<Label>().ToList();

            Assert.Equal("20:15", entry.Hour);
            // An entry that is neither selected nor first of its day shows only the time and uses
            // the background, white and blue colours.
            Assert.Equal((Colors.BackgroundColor, Colors.White, Colors.Blue), (entry.BackgroundColor, entry.ProgramColor, entry.HourColor));
            entry.IsFirstProgramOfTheDay = true;
            Assert.Equal(entry.Date.ToString("dddd").ToUpper() + " 20:15", entry.Hour);
            Assert.Equal(Colors.Purple, entry.HourColor);
            entry.Selected = true;
            Assert.Equal((Colors.Purple, Colors.Black, Colors.White), (entry.BackgroundColor, entry.ProgramColor, entry.HourColor));
            // Selection switches the colours; the cell's first label follows HourColor and the
            // second follows ProgramColor.
            Assert.Equal((Colors.White, Colors.Black), (labels[0].TextColor, labels[1].TextColor));
        }
    }
}
