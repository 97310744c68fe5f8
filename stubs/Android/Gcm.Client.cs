// Stand-in for the Gcm.Client library and Google's GCM servers, which cannot be reached from here:
// registration issues a token for the package and sender and delivers it to the app's receiver;
// the device delivers push messages as Google's servers would (StandInDevice.Push).
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Android;
using Android.App;
using Android.Content;

namespace Gcm.Client
{
    public static class GcmClient
    {
        const string Registration = "com.google.android.c2dm.intent.REGISTRATION";

        /// <summary>This device has Google's services, so GCM is there.</summary>
        public static void CheckDevice(Context context)
        {
        }

        /// <summary>Throws unless the manifest asks for every permission that GCM needs.</summary>
        public static void CheckManifest(Context context)
        {
            var needed = new[] { StandInDevice.PackageName + ".permission.C2D_MESSAGE", "com.google.android.c2dm.permission.RECEIVE", "android.permission.INTERNET", "android.permission.WAKE_LOCK" };
            var missing = needed.Except(StandInDevice.Permissions).ToList();
            if (missing.Count > 0)
            {
                throw new InvalidOperationException("Application does not define permission " + string.Join(", ", missing));
            }
        }

        /// <summary>
        /// Google's side issues this device's token for the package and sender (a sender id is a
        /// project number), and the REGISTRATION intent reaches the receiver after Register returns.
        /// </summary>
        public static void Register(Context context, params string[] senderIds)
        {
            var sender = string.Join(",", senderIds);
            var intent = new Intent(Registration);
            if (senderIds.Length > 0 && senderIds.All(id => id.Length > 0 && id.All(char.IsDigit)))
            {
                StandInDevice.GcmSender = senderIds[0];
                var hash = SHA256.HashData(Encoding.UTF8.GetBytes(StandInDevice.PackageName + "/" + sender + "/" + Environment.MachineName));
                intent.PutExtra("registration_id", Convert.ToBase64String(hash).TrimEnd('='));
            }
            else
            {
                intent.PutExtra("error", "INVALID_SENDER");
            }
            StandInDevice.Post(() => StandInDevice.SendBroadcast(intent));
        }
    }

    public abstract class GcmBroadcastReceiverBase<T> : BroadcastReceiver where T : GcmServiceBase
    {
        /// <summary>Hands the intent to a new instance of the app's GCM service.</summary>
        public override void OnReceive(Context context, Intent intent)
        {
            Activator.CreateInstance<T>().HandleIntent(context, intent);
        }
    }

    public abstract class GcmServiceBase : Service
    {
        readonly string[] _senderIds;

        protected GcmServiceBase(params string[] senderIds)
        {
            _senderIds = senderIds;
        }

        /// <summary>
        /// Registration results go to OnRegistered, or to OnRecoverableError for an unavailable
        /// service and OnError otherwise; a message from one of this service's senders to OnMessage.
        /// </summary>
        internal void HandleIntent(Context context, Intent intent)
        {
            if (intent.Action == "com.google.android.c2dm.intent.RECEIVE")
            {
                if (_senderIds.Contains(intent.GetStringExtra("from")))
                {
                    OnMessage(context, intent);
                }
                return;
            }
            var error = intent.GetStringExtra("error");
            if (error == null)
            {
                OnRegistered(context, intent.GetStringExtra("registration_id"));
            }
            else if (error == "SERVICE_NOT_AVAILABLE")
            {
                OnRecoverableError(context, error);
            }
            else
            {
                OnError(context, error);
            }
        }

        protected abstract void OnRegistered(Context context, string registrationId);

        protected abstract void OnUnRegistered(Context context, string registrationId);

        protected abstract void OnMessage(Context context, Intent intent);

        protected virtual bool OnRecoverableError(Context context, string errorId) => true;

        protected abstract void OnError(Context context, string errorId);
    }
}
