using System.Linq;
using System.Threading;
using Android;
using IxsaRia.Droid.Helpers;
using IxsaRia.Resources;
using Xunit;

namespace IxsaRia.Tests
{
    public class DroidTests
    {
        /// <summary>
        /// The setting key the token is kept under; clearing it forces a registration, and
        /// presetting it tests the unchanged and failed cases.
        /// </summary>
        const string TokenKey = "IxsaRia.PushDeviceToken";

        static int DevicesPosted()
        {
            lock (CmsStandIn.Devices)
            {
                return CmsStandIn.Devices.Count;
            }
        }

        /// <summary>Launches with no token stored, so that the device's token is registered and stored.</summary>
        static string RegisteredToken()
        {
            Stage.UseCms();
            UserSettingHelper.SetUserSetting(TokenKey, null);
            Stage.Launch();
            // Registration is not expected to have finished when Launch returns, so WaitFor checks
            // until the token is stored.
            Assert.True(Stage.WaitFor(() => UserSettingHelper.GetUserSetting(TokenKey, null) != null));
            return UserSettingHelper.GetUserSetting(TokenKey, null);
        }

        [Fact]
        public void LaunchRegistersTheGcmTokenWithTheCms()
        {
            var mark = StandInDevice.Printed.Count;
            var token = RegisteredToken();

            lock (CmsStandIn.Devices)
            {
                var device = CmsStandIn.Devices.Last();
                Assert.Equal((token, "Android", ""), (device["deviceID"], device["type"], device["userID"]));
            }
            Assert.Contains("D/IXSARIA: GCM Registration Token: " + token, Stage.PrintedSince(mark));
        }

        [Fact]
        public void AnUnchangedTokenPostsNothingAndAFailedPostKeepsTheOldToken()
        {
            RegisteredToken();
            var posted = DevicesPosted();
            Stage.Launch();
            // A fixed wait is used here because the expected outcome is that nothing is posted,
            // which no condition can signal.
            Thread.Sleep(500);
            Assert.Equal(posted, DevicesPosted());

            UserSettingHelper.SetUserSetting(TokenKey, "old-token");
            Stage.CmsUnreachable();
            var mark = StandInDevice.Printed.Count;
            Stage.Launch();
            Assert.True(Stage.WaitFor(() => Stage.PrintedSince(mark).Contains("E/NotificationsService: Error registering device on CMS")));
            // The failed post must leave the preset token in place, so a new token is expected to
            // be stored only after the CMS takes it.
            Assert.Equal("old-token", UserSettingHelper.GetUserSetting(TokenKey, null));
        }

        [Fact]
        public void APushShowsANotificationWhoseTapShowsTheMessage()
        {
            Stage.Launch();

            // A push without a message falls back to the app title as the notification text; both
            // pushes use id 0, so the second one replaces the first.
            StandInDevice.Push(null);
            Assert.Equal(Strings.AppTitle, StandInDevice.Notifications[0].Text);
            StandInDevice.Push("Tonight: the final");
            Assert.Equal("Tonight: the final", StandInDevice.Notifications[0].Text);
            var mark = StandInDevice.Printed.Count;
            StandInDevice.TapNotification(0);

            var screen = Stage.PrintedSince(mark);
            Assert.Contains($"dialog: {Strings.AppTitle}: Tonight: the final [{Strings.Ok}]", screen);
            // The tap goes to the running app, so the home page is not shown again, and the
            // auto-cancel notification is gone afterwards.
            Assert.DoesNotContain("--- HomePage ---", screen);
            Assert.Empty(StandInDevice.Notifications);
        }

        [Fact]
        public void TappingANotificationAfterTheAppEndedStartsItAndShowsTheMessage()
        {
            Stage.Launch();
            StandInDevice.Push("Cold start");
            // Kill clears the running activities but keeps the notifications, so the tap below has
            // to start a new activity, which prints the home page before the dialog.
            StandInDevice.Kill();
            var mark = StandInDevice.Printed.Count;

            StandInDevice.TapNotification(0);

            var screen = Stage.PrintedSince(mark);
            Assert.Contains("--- HomePage ---", screen);
            Assert.Contains($"dialog: {Strings.AppTitle}: Cold start [{Strings.Ok}]", screen);
        }
    }
}
