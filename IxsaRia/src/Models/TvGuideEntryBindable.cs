/*
 * Adds change notification to a TV guide entry, along with display values derived from its
 * selection and first-of-day state, so list cells can bind to them. Changing Selected notifies the
 * colour properties as well.
 */
using System.Runtime.CompilerServices;
using IxsaRia.Annotations;
using IxsaRia.Core.Models;
using IxsaRia.Resources;

namespace IxsaRia.Models
{
    public class TvGuideEntryBindable: TvGuideEntry, System.ComponentModel.INotifyPropertyChanged
    {
        private bool _selected;

        /// <summary>
        /// With no argument, CallerMemberName fills in the name of the calling property.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// For the day's first program the day name is prepended, for example "MONDAY 20:30";
        /// otherwise the result is just "20:30". The day name follows the current culture.
        /// </summary>
        public string Hour => IsFirstProgramOfTheDay ? Date.ToString("dddd").ToUpper() + " " + Date.ToString("HH:mm") : Date.ToString("HH:mm");
        public Xamarin.Forms.Color BackgroundColor => Selected ? Colors.Purple : Colors.BackgroundColor;
        public Xamarin.Forms.Color ProgramColor => Selected ? Colors.Black : Colors.White;
        /// <summary>
        /// Selected wins over first-of-day: white when selected, otherwise purple for the day's
        /// first program and blue for the rest.
        /// </summary>
        public Xamarin.Forms.Color HourColor => _selected ? Colors.White : IsFirstProgramOfTheDay ? Colors.Purple : Colors.Blue;
        public bool Selected
        {
            get { return _selected; }
            set
            {
                // The colour properties follow Selected, so they are raised with it.
                _selected = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(BackgroundColor));
                OnPropertyChanged(nameof(ProgramColor));
                OnPropertyChanged(nameof(HourColor));
            }
        }

        private bool _isFirstProgramOfDay;

        public bool IsFirstProgramOfTheDay
        {
            get { return _isFirstProgramOfDay; }
            set
            {
                _isFirstProgramOfDay = value;
                OnPropertyChanged();
            }
        }
    }
}
