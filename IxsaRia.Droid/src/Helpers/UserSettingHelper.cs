/*
 * Keeps string settings by key in a private shared-preferences file named IxsaRia.
 */
using Android.App;
using Android.Content;

namespace IxsaRia.Droid.Helpers
{
    /// <summary>
    /// The user's settings, kept in the app's shared preferences.
    /// </summary>
    public static class UserSettingHelper
    {
        static ISharedPreferences Preferences => Application.Context.GetSharedPreferences("IxsaRia", FileCreationMode.Private);

        public static string GetUserSetting(string key, string defaultValue)
        {
            // Gives defaultValue when the key has never been set.
            return Preferences.GetString(key, defaultValue);
        }

        public static void SetUserSetting(string key, string value)
        {
            // Apply writes to disk in the background; the next read already sees the new value.
            Preferences.Edit().PutString(key, value).Apply();
        }
    }
}
