using System;
using System.Linq;
using System.Threading.Tasks;
using IxsaRia.Core.Helpers;
using IxsaRia.Core.Models;
using IxsaRia.Core.Services;
using Xunit;

namespace IxsaRia.Tests
{
    public class CoreTests
    {
        [Fact]
        public void UpdateKeepsTheGuideFromSixHoursAgoOn()
        {
            Stage.UseCms();
            TvGuideService.Instance.Update();

            var guide = TvGuideService.Instance.TvGuide;
            Assert.NotEmpty(guide);
            // Entries older than six hours are dropped from the guide.
            Assert.All(guide, e => Assert.True(e.Date >= DateTime.Now.AddHours(-6)));
            Assert.Contains(guide, e => e.Date > DateTime.Today.AddDays(1) && e.Program == "Evening News");
            Assert.True(guide.Count < 21);
        }

        [Fact]
        public void UpdateWithTheCmsUnreachableLeavesAnEmptyGuide()
        {
            Stage.UseCms();
            // A successful Update comes first, so the empty result shows that a failed Update
            // replaces a loaded guide with an empty, non-null list.
            TvGuideService.Instance.Update();
            Stage.CmsUnreachable();
            TvGuideService.Instance.Update();

            Assert.NotNull(TvGuideService.Instance.TvGuide);
            Assert.Empty(TvGuideService.Instance.TvGuide);
        }

        [Fact]
        public async Task RegisterDeviceIsTrueOnlyWhenTheCmsTakesTheDevice()
        {
            Stage.UseCms();

            Assert.True(await WebserviceHelper.RegisterDevice(new DeviceInfo { DeviceId = "core-test", DeviceType = DeviceType.Android, UserId = "" }));
            Assert.False(await WebserviceHelper.RegisterDevice(new DeviceInfo { DeviceId = "", DeviceType = DeviceType.Android }));
            Stage.CmsUnreachable();
            Assert.False(await WebserviceHelper.RegisterDevice(new DeviceInfo { DeviceId = "core-test" }));
            lock (CmsStandIn.Devices)
            {
                // DeviceType.Android arrives at the CMS as the text "Android" under the key
                // "type".
                Assert.Equal("Android", CmsStandIn.Devices.Single(d => d["deviceID"] == "core-test")["type"]);
            }
        }

        [Fact]
        public void TheGuideTimerRefreshesAtOnceAndStartsOnlyOnce()
        {
            var field = Stage.ResetGuide();
            Stage.UseCms();

            TimersHelper.StartTvGuideTimer();
            // ResetGuide gives a static member that holds the timer; reading it before and after
            // the second start shows that the second call made no new timer.
            var timer = field.GetValue(null);
            TimersHelper.StartTvGuideTimer();

            Assert.Same(timer, field.GetValue(null));
            Assert.True(TimersHelper.HasActiveTimers);
            Assert.True(Stage.WaitFor(() => TvGuideService.Instance.TvGuide.Count > 0));
        }
    }
}
