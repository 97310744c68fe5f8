/*
 * Compile-time settings shared by the core library: the TV guide refresh interval, the
 * push-notification sender id, and the media type, addresses and registration path the web service
 * helpers use.
 */
namespace IxsaRia.Core
{
    public static class CommonConstants
    {
        public class General {

        }
        public class Timers
        {
            /// <summary>
            /// In seconds; TimersHelper converts it to milliseconds, so 3600 becomes a 3,600,000 ms
            /// period.
            /// </summary>
            public const int TVGUIDE_TIMER_TICK_SECONDS = 3600;
        }

        public static class PushNotifications
        {
            /// <summary>
            /// The GCM sender id (the project number) that the app registers with and accepts
            /// messages from.
            /// </summary>
            public const string GcmSenderId = "000000000000";
        }

        public static class Webservice
        {
            public const string JSON_MEDIA_TYPE = "application/json";
            #region Urls

            public const string TVGUIDE_SERVICE_URL = "http://tv-cms-test.example/app/api/guides.json";
            #endregion
            #region Services

            public const string SERVICE_URL = "http://tv-cms-test.example/app/api/";

            /// <summary>
            /// Resolved against SERVICE_URL as a relative path.
            /// </summary>
            public const string REGISTER_DEVICE = "deviceid/";
            #endregion
        }

    }
}
