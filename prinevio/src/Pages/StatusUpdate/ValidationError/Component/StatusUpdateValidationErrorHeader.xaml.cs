/*
 * Code-behind for a Xamarin.Forms StackLayout whose content is declared in its paired XAML markup.
 */
using System.ComponentModel;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.StatusUpdate.Components;
using NormeZo.Forms.Extras.Converters;
namespace prinevio.Sources.Pages.StatusUpdate.ValidationError.Component {
	public partial class StatusUpdateValidationErrorHeader : global::Xamarin.Forms.StackLayout {
		public StatusUpdateValidationErrorHeader ()
		{
			// Builds the child views from the XAML; without this call the layout stays empty.
			InitializeComponent ();
		}
	}
}
