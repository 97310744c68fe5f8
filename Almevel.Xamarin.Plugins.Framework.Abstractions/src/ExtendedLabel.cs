/*
 * Adds letter spacing and an underline switch to a Xamarin.Forms label as bindable properties, so
 * styles, bindings and XAML can set them; defaults are no extra spacing and no underline.
 */
using Xamarin.Forms;

namespace Almevel.Xamarin.Plugins.Framework.Abstractions
{
    public class ExtendedLabel : Label
    {
        /// <summary>
        /// The default is written 0f because it must match typeof(float); an int 0 would make
        /// Create throw.
        /// </summary>
        public static readonly BindableProperty LetterSpacingProperty =
            BindableProperty.Create(nameof(LetterSpacing), typeof(float), typeof(ExtendedLabel), 0f);

        public static readonly BindableProperty IsUnderlineProperty =
            BindableProperty.Create(nameof(IsUnderline), typeof(bool), typeof(ExtendedLabel), false);

        /// <summary>
        /// Letter spacing; the platform applies positive values only.
        /// </summary>
        public float LetterSpacing
        {
            get { return (float)GetValue(LetterSpacingProperty); }
            set { SetValue(LetterSpacingProperty, value); }
        }

        public bool IsUnderline
        {
            get { return (bool)GetValue(IsUnderlineProperty); }
            set { SetValue(IsUnderlineProperty, value); }
        }
    }
}
