using Xamarin.Forms;

namespace Almevel.Xamarin.Plugins.Framework.Abstractions
{
    public class ExtendedPicker : Picker
    {
        public static readonly BindableProperty FontProperty =
            BindableProperty.Create(nameof(Font), typeof(Font), typeof(ExtendedPicker), default(Font));

        /// <summary>
        /// Family and size (in dp) of the picker's text.
        /// </summary>
        public Font Font
        {
            get { return (Font)GetValue(FontProperty); }
            set { SetValue(FontProperty, value); }
        }
    }
}
