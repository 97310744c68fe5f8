/*
 * A stack layout whose constructor only loads its XAML-defined content.
 */
using Xamarin.Forms;

namespace IxsaRia.Controls
{
	public partial class NoConnectionFrame : StackLayout
	{
		public NoConnectionFrame ()
		{
			InitializeComponent ();
		}
	}
}
