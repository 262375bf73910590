using prinevio.Sources.Services.Database.Models;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Agencies.Search.List.Components
{
	using Agency = prinevio.Sources.Services.Database.Models.Agency;
	public partial class AgencyItemViewCell : ViewCell
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public AgencyItemViewCell ()
		{
			// Builds the AgencyItem child declared in the XAML; the AgencyProperty callback
			// dereferences it, so it must exist before any binding fires.
			InitializeComponent();
		}

		/// <summary>
		/// Agency
		/// This is the attached agency
		/// </summary>
		public Agency Agency { get; set; }
		/// <summary>
		/// BindableProperty used when we use in xaml file
		/// </summary>
		public static BindableProperty AgencyProperty = BindableProperty.Create ("Agency", typeof(Agency), typeof(AgencyItemViewCell), null, BindingMode.OneWay, null, null, new BindableProperty.BindingPropertyChangingDelegate ((bindable, oldValue, newValue) => {
		    AgencyItemViewCell cell = (AgencyItemViewCell)bindable;
		    // A null agency leaves the row showing its previous content instead of clearing it.
		    if(newValue != null)
		        cell.AgencyItem.Update ((Agency)newValue);
		}));
	}
}
