/*
 * Shared colour palette; hex strings are parsed once when the class initialises and reused from
 * read-only fields.
 */
using Xamarin.Forms;

namespace IxsaRia.Resources
{
    /// <summary>
    /// The app's colours.
    /// </summary>
    public static class Colors
    {
        public static readonly Color Purple = Color.FromHex("#7B1FA2");

        public static readonly Color BackgroundColor = Color.FromHex("#1C1C28");

        /// <summary>
        /// Framework colours repeated so pages take every colour from here.
        /// </summary>
        public static readonly Color Black = Color.Black;

        public static readonly Color White = Color.White;

        public static readonly Color Blue = Color.FromHex("#2196F3");
    }
}
