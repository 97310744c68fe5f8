// Xamarin's Resource class, from the R.java that aapt makes of Resources/:
// aapt package -m -J gen -M <manifest> -S Resources -I /usr/share/android-framework-res/framework-res.apk
namespace Almevel.Xamarin.Plugins.Framework.Droid
{
    public partial class Resource
    {
        public partial class Drawable
        {
            public const int shape_rounded = 0x7f020000;
        }
    }
}
