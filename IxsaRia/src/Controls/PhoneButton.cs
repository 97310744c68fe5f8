/*
 * Shows a telephone image that, when tapped, asks the platform to open a tel: URI built from the
 * phone number in the string resources.
 */
using System;
using IxsaRia.Resources;
using Xamarin.Forms;

namespace IxsaRia.Controls
{
    public class PhoneButton : Image
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public PhoneButton()
        {
            // Image has no Clicked event of its own, so a tap gesture recognizer supplies the
            // click behaviour.
            GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() =>
                {
                    Device.OpenUri(new Uri($"tel:{Strings.TelephonNumber}"));
                })
            });
            // Set the source of the image
            Source = "ixsaria_telephone";
        }
    }
}
