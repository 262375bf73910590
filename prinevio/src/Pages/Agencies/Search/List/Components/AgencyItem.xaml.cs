using prinevio.Sources.Model.Agencies;
using Xamarin.Forms;
using prinevio.Sources.Services.Database.Models;
using System.Windows.Input;
using prinevio.Sources.Pages.Agencies.Utils;

namespace prinevio.Sources.Pages.Agencies.Search.List.Components
{
	using Agency = prinevio.Sources.Services.Database.Models.Agency;
	/// <summary>
	/// AgencyItem is a custom view for the linear layout of the Agency List
	/// AgencyItem display information about :
	/// - Agency Name
	/// - Agency Address
	/// - Agency Type of service (Service activation and/or Conseil emploi solution)
	/// When the user return in agency list by the phone back-button, we need to know 
	/// which agency is in favorite. In this case, we use the message center mechanisme
	/// </summary>
	public partial class AgencyItem : AbsoluteLayout
	{
		/// <summary>
		/// Agency is a BindableProperty. It contains the data structure
		/// </summary>
		public static BindableProperty AgencyProperty =
			BindableProperty.Create(nameof(Agency), typeof(Agency), typeof(AgencyItem), default(Agency), BindingMode.OneWay, null, null, (bindable, oldValue, newValue) =>
			{
				// A null agency leaves the previous labels and Agency in place rather than
				// clearing them.
				if (newValue != null)
				{
					((AgencyItem)bindable).Update(newValue as Agency);
				}
			});

		/// <summary>
		/// Command is a BindableProperty. It's allowed to set a action on it.
		/// </summary>
		public static BindableProperty CommandProperty =
			BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(AgencyItem), default(ICommand), BindingMode.OneWay, null, null, (bindable, oldValue, newValue) =>
			{
				// Each non-null Command adds another tap recognizer and none is removed, so
				// setting it twice leaves both commands firing on a tap.
				if (newValue != null)
				{
					((AgencyItem)bindable).LayoutItem.GestureRecognizers.Add(
						new TapGestureRecognizer
						{
							Command = newValue as ICommand
						});
				}
			});
		/// <summary>
		/// Constructor of AgencyItem
		/// AgencyItem is a linear layout 
		/// manage destruction of <see cref="prinevio.Sources.Model.Agencies.IAgencies"/> by using <see href="http://developer.xamarin.com/recipes/xamarin-forms/message-center/"/>
		/// </summary>
		public AgencyItem()
		{
			// initialise the xaml view
			InitializeComponent();

			//Unsubcribe all <see cref="prinevio.Sources.Model.Agencies.IAgencies"/> listeners
			MessagingCenter.Unsubscribe<IAgencies, string>(this, "FavoritesAgencyMessageKey");

			// Each item listens for the favourite agency id so its icon follows a change made
			// elsewhere; the Unsubscribe just above keeps this instance from holding two handlers
			// for the same key.
			MessagingCenter.Subscribe<IAgencies, string>(this, "FavoritesAgencyMessageKey", UpdateFavorites);

		}

		/// <summary>
		/// Property of Agency
		/// </summary>
		public Agency Agency { get; set; }

		/// <summary>
		/// Property of Command
		/// </summary>
		public ICommand Command { get; set; }

		/// <summary>
		/// Update the layout
		/// Update the agency name
		/// Update the agency address
		/// Update the agency type of service
		/// Update the favorites icon
		/// Update Itinerary
		/// </summary>
		/// <param name="agency"> <see cref="Agency"/> model</param>
		public void Update(Agency agency)
		{
			// Stored first so that UpdateFavorites compares against the agency now shown.
			Agency = agency;

			NameLabel.Text = agency.Name;
			AddressLabel.Text = AgenciesHelper.FormatAddress(agency);

			AgenciesHelper.PopulateTypesLayout(AgencyLayoutTypes, agency);

			FavoritesIcon.IsVisible = AgenciesHelper.IsFavorites(agency.Id);

			string distanceFormated = AgenciesHelper.FormatDistance(agency);
			// An empty or whitespace distance hides the whole itinerary badge instead of showing
			// an empty button.
			AgencyItineraryLayout.IsVisible = !string.IsNullOrWhiteSpace(distanceFormated);
			AgencyItineraryLabel.Text = distanceFormated;
		}

		/// <summary>
		/// Update the Favorites ICON 
		/// </summary>
		/// <param name="sender">the sender of the message</param>
		/// <param name="favoritesId">the Favorite agency id </param>
		public void UpdateFavorites(IAgencies sender, string favoritesId)
		{
			// Only an exact match with this item's agency id shows the icon; a null or blank id,
			// or an item with no agency yet, hides it, so one message clears the marker on every
			// other item.
			if ((!string.IsNullOrWhiteSpace(favoritesId))
				&& Agency != null
				&& favoritesId.Equals(Agency.Id))
			{
				FavoritesIcon.IsVisible = true;
			}
			else
			{
				FavoritesIcon.IsVisible = false;
			}
		}
	}
}
