/*
 * Platform contract for switching the app into full-screen mode and back out again.
 */
namespace Almevel.Xamarin.Plugins.Framework.Abstractions
{
    public interface IExtendedDevice
    {
        void SetFullScreen();

        void ClearFullScreen();
    }
}
