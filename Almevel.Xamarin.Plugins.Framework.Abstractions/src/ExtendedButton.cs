using Xamarin.Forms;

namespace Almevel.Xamarin.Plugins.Framework.Abstractions
{
    public class ExtendedButton : Button
    {
        public static readonly BindableProperty HorizontalContentAlignmentProperty =
            BindableProperty.Create(nameof(HorizontalContentAlignment), typeof(TextAlignment), typeof(ExtendedButton), TextAlignment.Center);

        public static readonly BindableProperty ButtonPaddingLeftProperty =
            BindableProperty.Create(nameof(ButtonPaddingLeft), typeof(double), typeof(ExtendedButton), 0.0);

        public static readonly BindableProperty ButtonPaddingRightProperty =
            BindableProperty.Create(nameof(ButtonPaddingRight), typeof(double), typeof(ExtendedButton), 0.0);

        /// <summary>
        /// Start or End aligns the content to that side, with that side's padding.
        /// </summary>
        public TextAlignment HorizontalContentAlignment
        {
            get { return (TextAlignment)GetValue(HorizontalContentAlignmentProperty); }
            set { SetValue(HorizontalContentAlignmentProperty, value); }
        }

        /// <summary>
        /// Left padding in dp, used when the content is aligned to Start.
        /// </summary>
        public double ButtonPaddingLeft
        {
            get { return (double)GetValue(ButtonPaddingLeftProperty); }
            set { SetValue(ButtonPaddingLeftProperty, value); }
        }

        /// <summary>
        /// Right padding in dp, used when the content is aligned to End.
        /// </summary>
        public double ButtonPaddingRight
        {
            get { return (double)GetValue(ButtonPaddingRightProperty); }
            set { SetValue(ButtonPaddingRightProperty, value); }
        }
    }
}
