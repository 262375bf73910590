/*
 * A stack layout whose child views are defined entirely in its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Popups
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DocumentScannerPopupContent : StackLayout
	{
		public DocumentScannerPopupContent ()
		{
			// Loads the XAML-declared children; without this call the layout stays empty.
			InitializeComponent ();
		}
	}
}
