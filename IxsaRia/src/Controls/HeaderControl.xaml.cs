using System;
using IxsaRia.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IxsaRia.Controls
{
    public partial class HeaderControl
    {
        public event EventHandler BackPressed;

        /// <summary>
        /// The background color of the header
        /// </summary>
        public Color BackColor
        {
            get { return BackgroundColor; }
            set { BackgroundColor = value; }
        }

        /// <summary>
        /// The title of the page
        /// </summary>
        public string Title
        {
            get { return LbTitle.Text; }
            set { LbTitle.Text = value; }
        }

        private DateTime _date;
        /// <summary>
        /// Current date and time
        /// </summary>
        public DateTime Date
        {
            get { return _date; }
            set
            {
                _date = value;
                // Assigning a date always makes the date label visible, even when ShowDate was
                // false.
                LbDate.IsVisible = true;
                LbDate.Text = value.ToFormatIxsaRia();
            }
        }

        /// <summary>
        /// Sets if the date should be shown on the header
        /// </summary>
        public bool ShowDate
        {
            get { return LbDate.IsVisible; }
            set
            {
                LbDate.IsVisible = value;
                // With the date shown, the title moves to the top to leave room below it.
                LbTitle.VerticalTextAlignment = value ? TextAlignment.Start : TextAlignment.Center;
                // Showing or hiding overwrites the label with the current time, replacing any
                // value set through Date; set Date after ShowDate to keep it.
                LbDate.Text = DateTime.Now.ToFormatIxsaRia();
            }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public HeaderControl()
        {
            InitializeComponent();
            // The date stays hidden until Date or ShowDate is set.
            LbDate.IsVisible = false;
        }

        /// <summary>
        /// The handler for the back button tapping.
        /// Goes back to the previous page, and sends an event after
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BtnBack_OnClicked(object sender, EventArgs e)
        {
            // The page is popped before BackPressed fires, so handlers run after navigation has
            // started and cannot cancel it; the pop is not awaited.
            Navigation.PopAsync(true);
            BackPressed?.Invoke(this, new EventArgs());
        }
    }
}
