using Xamarin.Forms;

namespace Almevel.Xamarin.Plugins.Framework.Abstractions
{
    /// <summary>
    /// A container whose StackLayout content the platform draws with a rounded border.
    /// </summary>
    public class BorderViewContainer : ContentView
    {
    }
}
