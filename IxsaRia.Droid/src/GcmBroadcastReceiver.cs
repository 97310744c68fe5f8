/*
 * Hands Google Cloud Messaging broadcasts for this app's category (incoming messages, registration
 * results and retries) to GcmService via the Gcm.Client base receiver; only senders holding the
 * SEND permission can deliver them.
 */
using Android.App;
using Android.Content;

namespace IxsaRia.Droid
{
    [BroadcastReceiver(Permission = "com.google.android.c2dm.permission.SEND")]
    [IntentFilter(new[] { "com.google.android.c2dm.intent.RECEIVE" }, Categories = new[] { "ch.almevel.ixsaria" })]
    [IntentFilter(new[] { "com.google.android.c2dm.intent.REGISTRATION" }, Categories = new[] { "ch.almevel.ixsaria" })]
    [IntentFilter(new[] { "com.google.android.gcm.intent.RETRY" }, Categories = new[] { "ch.almevel.ixsaria" })]
    public class GcmBroadcastReceiver : Gcm.Client.GcmBroadcastReceiverBase<GcmService>
    {
        public GcmBroadcastReceiver()
        {
        }
    }
}
