// Xamarin's Resource class, from the R.java that aapt makes of Resources/:
// aapt package -m -J gen -M Properties/AndroidManifest.xml -S Resources -I /usr/share/android-framework-res/framework-res.apk
namespace IxsaRia.Droid
{
    public partial class Resource
    {
        public partial class Drawable
        {
            public const int ic_stat_notification = 0x7f020000;
            public const int ic_stat_white_notification = 0x7f020001;
            public const int icon = 0x7f020002;
            public const int ixsaria_telephone = 0x7f020003;
        }
    }
}
