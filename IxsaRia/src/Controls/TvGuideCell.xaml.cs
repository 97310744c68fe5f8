/*
 * A stack layout for one TV guide row. It exposes hour text, program text, a selection flag and a
 * first-of-day flag as bindable properties, so list items and XAML bindings can drive it.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace IxsaRia.Controls
{
	public partial class TvGuideCell : StackLayout
	{
		public TvGuideCell ()
		{
			InitializeComponent ();
		}

        /// <summary>
        /// Each property is registered through the typed lambda overload, which takes the property
        /// name from the expression; the text properties default to an empty string and the flags
        /// to false.
        /// </summary>
        public static readonly BindableProperty HourStringProperty =
            BindableProperty.Create((TvGuideCell tc) => tc.HourString, string.Empty);

        public static readonly BindableProperty ProgramStringProperty =
            BindableProperty.Create((TvGuideCell tc) => tc.ProgramString, string.Empty);

        public static readonly BindableProperty SelectedProperty =
            BindableProperty.Create((TvGuideCell tc) => tc.Selected, false);

        public static readonly BindableProperty IsFirstProgramOfTheDayProperty =
            BindableProperty.Create((TvGuideCell tc) => tc.IsFirstProgramOfTheDay, false);

        public string HourString
        {
            // The wrappers go through GetValue and SetValue so that bindings and XAML setters
            // share the same stored value.
            get { return (string)GetValue(HourStringProperty); }
            set { SetValue(HourStringProperty, value); }
        }

        public string ProgramString
        {
            get { return (string)GetValue(ProgramStringProperty); }
            set { SetValue(ProgramStringProperty, value); }
        }

        public bool Selected
        {
            get { return (bool)GetValue(SelectedProperty); }
            set { SetValue(SelectedProperty, value); }
        }

        public bool IsFirstProgramOfTheDay
        {
            get { return (bool)GetValue(IsFirstProgramOfTheDayProperty); }
            set { SetValue(IsFirstProgramOfTheDayProperty, value); }
        }
    }
}
