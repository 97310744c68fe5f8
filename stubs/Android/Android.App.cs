// Stand-in for Android's Android.App API (activities, services, dialogs, notifications), running on
// the stand-in device.
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public class Activity : Context
    {
        public Intent Intent { get; set; }

        public Window Window { get; } = new Window();

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        internal void PerformCreate(Intent intent)
        {
            Intent = intent;
            OnCreate(null);
        }

        internal void PerformNewIntent(Intent intent)
        {
            OnNewIntent(intent);
        }
    }

    public class Application : Context
    {
        public static Context Context => StandInDevice.Application;
    }

    public class Service : Context
    {
    }

    public class AlertDialog
    {
        readonly string _title, _message, _positiveButton;

        AlertDialog(string title, string message, string positiveButton)
        {
            _title = title;
            _message = message;
            _positiveButton = positiveButton;
        }

        public void Show()
        {
            StandInDevice.Print($"dialog: {_title}: {_message} [{_positiveButton}]");
        }

        public class Builder
        {
            string _title, _message, _positiveButton;

            public Builder(Context context)
            {
            }

            public Builder SetTitle(string title)
            {
                _title = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                _message = message;
                return this;
            }

            /// <summary>
            /// The handler is dropped, so nothing runs when the button is chosen; on Android the
            /// handler is called when the user taps it.
            /// </summary>
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                _positiveButton = text;
                return this;
            }

            public AlertDialog Create()
            {
                return new AlertDialog(_title, _message, _positiveButton);
            }
        }
    }

    public class Notification
    {
        public string Title { get; private set; }

        public string Text { get; private set; }

        public bool AutoCancel { get; private set; }

        public PendingIntent ContentIntent { get; private set; }

        /// <summary>Icon and sound are the phone's to show and play; the stand-in prints title and text.</summary>
        public class Builder
        {
            readonly Notification _notification = new Notification();

            public Builder(Context context)
            {
            }

            public Builder SetSmallIcon(int icon) => this;

            public Builder SetSound(Net.Uri sound) => this;

            public Builder SetContentTitle(string title)
            {
                _notification.Title = title;
                return this;
            }

            public Builder SetContentText(string text)
            {
                _notification.Text = text;
                return this;
            }

            public Builder SetAutoCancel(bool autoCancel)
            {
                _notification.AutoCancel = autoCancel;
                return this;
            }

            public Builder SetContentIntent(PendingIntent intent)
            {
                _notification.ContentIntent = intent;
                return this;
            }

            public Notification Build() => _notification;
        }
    }

    public class NotificationManager
    {
        public void Notify(int id, Notification notification)
        {
            StandInDevice.Notify(id, notification);
        }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        UpdateCurrent = 0x08000000,
        CancelCurrent = 0x10000000
    }

    public class PendingIntent
    {
        readonly Intent _intent;

        PendingIntent(Intent intent)
        {
            _intent = intent;
        }

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            // requestCode and flags are ignored and each call wraps the intent anew; Android
            // instead matches an existing PendingIntent for the same intent and request code and
            // applies UpdateCurrent or CancelCurrent to it.
            return new PendingIntent(intent);
        }

        public void Send()
        {
            StandInDevice.StartActivity(_intent);
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label;
        public string Icon;
        public ConfigChanges ConfigurationChanges;
        public LaunchMode LaunchMode;
        public bool MainLauncher;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }

        public string[] Categories;
    }
}
