/*
 * Starts the Xamarin.Forms app, keeps the window and screen size for shared code, and registers
 * the device for GCM push. It shows any push message carried by the launching intent, or a later
 * one, in an alert dialog.
 */
using Android.App;
using Android.OS;
using Android.Content;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;
using Almevel.Xamarin.Plugins.Framework.Droid;
using Android.Content.PM;
using Gcm.Client;
using IxsaRia.Core;
using IxsaRia.Resources;
using Android.Views;

namespace IxsaRia.Droid
{
    [Activity(Label = "IxsaRia"
             , MainLauncher = true
             , Icon = "@drawable/icon"
             , ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation
             , LaunchMode = LaunchMode.SingleTask)]
    public class MainActivity : FormsApplicationActivity
    {
        /// <summary>
        /// Static, so it holds the window of the most recently created instance.
        /// </summary>
        public static Window AndroidWindow { get; set; }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            CheckPushNotification(intent);
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            AndroidWindow = Window;

            global::Xamarin.Forms.Forms.Init(this, bundle);

            Framework.Init();

            // The size is in raw pixels, not density-independent units.
            App.ScreenSize = new Size(this.Resources.DisplayMetrics.WidthPixels, this.Resources.DisplayMetrics.HeightPixels);

            GcmClient.CheckDevice(this);
            GcmClient.CheckManifest(this);
            // Registration runs after the device and manifest checks; the resulting token arrives
            // later in GcmService.OnRegistered.
            GcmClient.Register(this, CommonConstants.PushNotifications.GcmSenderId);

            LoadApplication(new App());

            // Covers a cold start from a notification tap, where the message arrives on the
            // launching intent rather than through OnNewIntent.
            CheckPushNotification(Intent);
        }

        protected void CheckPushNotification(Intent intent)
        {
            if (intent.HasExtra("PushMessage"))
            {
                var message = intent.GetStringExtra("PushMessage");
                // The extra is removed so another check of the same intent does not show the
                // dialog twice.
                intent.RemoveExtra("PushMessage");

                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetTitle(Strings.AppTitle);
                alert.SetMessage(message);

                // The empty handler means the button only dismisses the dialog.
                alert.SetPositiveButton(Strings.Ok, (sender, e) => { });

                var dialog = alert.Create();
                dialog.Show();
            }
        }
    }
}
