/*
 * Search page with autocompletion whose handlers forward user actions to the view model returned
 * by Vm. Each time the page appears it focuses the search entry after a short delay and subscribes
 * to text changes, the entry's Completed event, result taps and the near-me tap. Disappearing
 * unfocuses the entry and unsubscribes, and disposal unsubscribes again.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using prinevio.Sources.Services.Database.Models;
using SeldeTo.Core.Component.Navigation.Page;

namespace prinevio.Sources.Pages.Agencies.Search.Autocompletion
{
	public partial class AgenciesAutocompletionPage : PeContentPage
	{
		public AgenciesAutocompletionPage() : base(App.Locator.AgenciesAutocompletion)
		{
			InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, false);
		}

		public override void RemoveListenersOnDispose()
		{
			base.RemoveListenersOnDispose();
			// A second unsubscribe after OnDisappearing does no harm, because -= on a handler that
			// is not attached changes nothing.
			RemoveEventsListener();
		}

		public AgenciesAutocompletionViewModel Vm
		{
			get { return Vm<AgenciesAutocompletionViewModel>(); }
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			Device.BeginInvokeOnMainThread(async () =>
			{
				// Small delay is needed for Android. Focus lost the first time
				// FIX --> https://github.com/xamarin/Xamarin.Forms/issues/557
				await Task.Delay(200);
				SearchBar.Entry.Focus();
			});

			// Subscribing here and unsubscribing in OnDisappearing keeps handlers from piling up
			// when the page reappears.
			AddEventsListener();
		}

		void AddEventsListener()
		{
			SearchBar.Entry.TextChanged += HandleSearchTextChanged;
			SearchBar.Entry.Completed += HandleSearchCompleted;
			ResultListView.ItemTapped += HandleItemTapped;
			SearchNearMeCommand.Tapped += HandleSearchNearMeTapped;
		}

		void RemoveEventsListener()
		{
			SearchBar.Entry.TextChanged -= HandleSearchTextChanged;
			SearchBar.Entry.Completed -= HandleSearchCompleted;
			ResultListView.ItemTapped -= HandleItemTapped;
			SearchNearMeCommand.Tapped -= HandleSearchNearMeTapped;
		}

		protected override void OnDisappearing()
		{
			SearchBar.Entry.Unfocus();
			base.OnDisappearing();
			RemoveEventsListener();
		}

		void HandleSearchTextChanged(object sender, TextChangedEventArgs e)
		{
			// Every text change refilters the results.
			Vm.UpdateFilter(true);
		}

		void HandleSearchCompleted(object sender, EventArgs e)
		{
			Vm.OnSearchCompleted();
		}

		void HandleItemTapped(object sender, ItemTappedEventArgs e)
		{
			// Clearing the selection lets the same row raise ItemTapped again later.
			ResultListView.SelectedItem = null;
			Vm.SelectedItem = (Location)e.Item;
		}

		void HandleSearchNearMeTapped(object sender, EventArgs e)
		{
			// Only removes focus from the entry, which typically dismisses the keyboard.
			SearchBar.Entry.Unfocus();
		}
	}
}
