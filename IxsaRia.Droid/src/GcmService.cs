/*
 * Handles push events from Gcm.Client. On registration, the device token is sent to the app server
 * only when it differs from the one stored in user settings, and it is stored only after the
 * server accepts it. An incoming message becomes a system notification whose tap opens
 * MainActivity with the text in the "PushMessage" extra, which MainActivity shows in a dialog.
 * Errors are only logged.
 */
using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Util;
using System;
using System.Threading.Tasks;
using Gcm.Client;
using IxsaRia.Core.Models;
using IxsaRia.Core.Helpers;
using IxsaRia.Core;
using IxsaRia.Resources;
using IxsaRia.Droid.Helpers;

namespace IxsaRia.Droid
{
    [Service]
    public class GcmService : GcmServiceBase
    {
        /// <summary>
        /// The sender id passed to the base class must match the one MainActivity registers with,
        /// or this service would not receive that sender's events.
        /// </summary>
        public GcmService()
            : base(new[] { CommonConstants.PushNotifications.GcmSenderId })
        { }

        protected override void OnRegistered(Context context, string token)
        {
            Log.Debug("IXSARIA", "GCM Registration Token: " + token);
            SendRegistrationToAppServer(token);
        }

        protected override void OnUnRegistered(Context context, string registrationId)
        {
        }

        protected override void OnMessage(Context context, Intent intentMessage)
        {
            try
            {
                // Extras or the "message" key may be missing, so msg can be null; the notification
                // text then falls back to the app title.
                string msg = intentMessage.Extras?.GetString("message");

                Intent intent = new Intent(this, typeof(MainActivity));
                // SingleTop together with the activity's SingleTask launch mode routes a tap to
                // the running MainActivity's OnNewIntent instead of starting another instance.
                intent.AddFlags(ActivityFlags.SingleTop);
                intent.PutExtra("PushMessage", msg);
                // CancelCurrent replaces any earlier pending intent, so a tap carries the newest
                // message rather than a stale extra.
                var pendingIntent = PendingIntent.GetActivity(context, 0, intent, PendingIntentFlags.UpdateCurrent | PendingIntentFlags.CancelCurrent);

                Android.Net.Uri sound = RingtoneManager.GetDefaultUri(RingtoneType.Notification);

                // From Lollipop on, the white status icon is used; older versions get the other
                // drawable.
                var builder = new Notification.Builder(this)
                    .SetSmallIcon(Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop ? Resource.Drawable.ic_stat_white_notification : Resource.Drawable.ic_stat_notification)
                    .SetContentTitle(ApplicationInfo.LoadLabel(PackageManager))
                    .SetContentText(msg ?? Strings.AppTitle)
                    .SetAutoCancel(true)
                    .SetSound(sound)
                    .SetContentIntent(pendingIntent);

                // Build the notification:
                NotificationManager notificationManager = (NotificationManager)GetSystemService(Service.NotificationService);
                // The fixed id 0 makes each new message replace the previous notification instead
                // of stacking.
                notificationManager.Notify(0, builder.Build());
            }
            catch (Exception ex)
            {
                Log.Error("IXSARIA", "error receiving notif: " + ex);
            }
        }

        protected override bool OnRecoverableError(Context context, string errorId)
        {
            Log.Error("IXSARIA", "Error: " + errorId);
            return true;
        }

        protected override void OnError(Context context, string errorId)
        {
            Log.Error("IXSARIA", "Error: " + errorId);
        }

        void SendRegistrationToAppServer(string token)
        {
            // Blank tokens are ignored.
            if (!String.IsNullOrWhiteSpace(token))
            {
                var oldToken = UserSettingHelper.GetUserSetting("IxsaRia.PushDeviceToken", null);
                // Example: stored "A" and new "A" skips the server call, while stored null or "B"
                // sends it.
                if (string.IsNullOrEmpty(oldToken) || oldToken != token)
                {
                    DeviceInfo device = new DeviceInfo()
                    {
                        DeviceId = token,
                        DeviceType = DeviceType.Android,
                        UserId = string.Empty
                    };

                    // Runs without being awaited, so OnRegistered returns at once. A failure
                    // leaves the stored token unchanged, so the next registration tries again.
                    Task.Run(() => RegisterDevice(device, token));
                }
            }
        }

        async Task RegisterDevice(DeviceInfo device, string token)
        {
            bool res = await WebserviceHelper.RegisterDevice(device);
            if (res)
            {
                UserSettingHelper.SetUserSetting("IxsaRia.PushDeviceToken", token);
            }
            else
            {
                Android.Util.Log.Error("NotificationsService", "Error registering device on CMS");
            }
        }
    }
}
