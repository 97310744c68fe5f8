/*
 * A bordered control made of a main button and an arrow label that raises a single Clicked event
 * when tapped. Text and colour are forwarded to the child views defined in its XAML.
 */
using System;
using Almevel.Xamarin.Plugins.Framework.Abstractions;
using Xamarin.Forms;

namespace IxsaRia.Controls
{
	public partial class ArrowButton : BorderViewContainer
	{
        public event EventHandler Clicked;

        /// <summary>
        /// The getter reads only ButtonMain, while the setter colours both the button and the arrow
        /// so they stay matched.
        /// </summary>
        public Color TextColor
        {
            get { return ButtonMain.TextColor; }
            set
            {
                ButtonMain.TextColor = value;
                LbArrow.TextColor = value;
            }
        }

        public string Label
        {
            get { return ButtonMain.Text; }
            set { ButtonMain.Text = value; }
        }
        
        public ArrowButton()
		{
			InitializeComponent();

            // One recognizer is shared by the container and both children, so a tap landing on any
            // of them raises Clicked.
            TapGestureRecognizer recognizer = new TapGestureRecognizer
            {
                Command = new Command(() => Clicked?.Invoke(this, new EventArgs()))
            };

            GestureRecognizers.Add(recognizer);
            ButtonMain.GestureRecognizers.Add(recognizer);
            LbArrow.GestureRecognizers.Add(recognizer);
        }
	}
}
