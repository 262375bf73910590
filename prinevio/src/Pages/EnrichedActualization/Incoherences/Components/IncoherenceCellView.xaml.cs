/*
 * Code-behind for a list cell whose layout is compiled from its XAML and built in the constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.Incoherences.Components
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class IncoherenceCellView : ViewCell
    {
		public IncoherenceCellView ()
		{
			InitializeComponent ();
		}
	}
}
