/*
 * Adds selection state to a list cell as bindable properties: whether it is selected, whether
 * selection is allowed, and the background colour for a selected cell. Defaults are unselected,
 * selectable and Color.Default.
 */
using Xamarin.Forms;

namespace Almevel.Xamarin.Plugins.Framework.Abstractions
{
    public class ExtendedViewCell : ViewCell
    {
        public static readonly BindableProperty IsSelectedProperty =
            BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(ExtendedViewCell), false);

        public static readonly BindableProperty SelectableProperty =
            BindableProperty.Create(nameof(Selectable), typeof(bool), typeof(ExtendedViewCell), true);

        /// <summary>
        /// Color.Default stands for no colour chosen rather than a real colour.
        /// </summary>
        public static readonly BindableProperty SelectedBackgroundColorProperty =
            BindableProperty.Create(nameof(SelectedBackgroundColor), typeof(Color), typeof(ExtendedViewCell), Color.Default);

        /// <summary>
        /// Raised as "IsSelected" when it changes.
        /// </summary>
        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            // SetValue notifies only when the new value differs from the stored one, so setting
            // the same state twice raises nothing.
            set { SetValue(IsSelectedProperty, value); }
        }

        /// <summary>
        /// When false, a selected cell shows SelectedBackgroundColor.
        /// </summary>
        public bool Selectable
        {
            get { return (bool)GetValue(SelectableProperty); }
            set { SetValue(SelectableProperty, value); }
        }

        public Color SelectedBackgroundColor
        {
            get { return (Color)GetValue(SelectedBackgroundColorProperty); }
            set { SetValue(SelectedBackgroundColorProperty, value); }
        }
    }
}
