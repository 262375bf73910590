/*
 * Shows agencies in grouped form with a category picker that filters them, switching list
 * implementations by platform. On Android it hosts a native list that reads from a data source
 * built from the view model's GroupedAgencyResults. Other platforms use a grouped Forms list bound
 * to the same property. Both constructors run InitPage, which builds the list and wires the
 * events. A GroupedAgencyResults change rebuilds the Android data source and scrolls the list back
 * to its top. Taps set Vm.SelectedItem, picker changes set the category and call UpdateFilter, and
 * disposal detaches the handlers.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;
using prinevio.Sources.Pages.Agencies.Search.Components;
using prinevio.Sources.Pages.Agencies.Search.List.Components;
using prinevio.Sources.Pages.Agencies.Search.List.Components.NativeListView;
using prinevio.Sources.Pages.Constants;
using SeldeTo.Core.Component.Navigation.Page;
using SeldeTo.Core.Commands;
using prinevio.Sources.Services.Database.Models;
using NormeZo.Commons.Components.ListView;
using NormeZo.Commons.Converters;
using NormeZo.Commons.Utils;

namespace prinevio.Sources.Pages.Agencies.Search.List 
{
	using Agency = prinevio.Sources.Services.Database.Models.Agency;
	public partial class AgenciesListPage : PeContentPage 
	{
		/// <summary>
		/// Starts empty so the native list has a data source even when Vm.SearchedAgencies is null.
		/// </summary>
		private PeAgencyNativeDataSource _dataSource = PeAgencyNativeDataSource.EmptyDataSource();
		private AgencyNativeListViewAndroid _nativeAgencyList;
		private PeAgencyNativeCellViewInterfaceImp _cellView = new PeAgencyNativeCellViewInterfaceImp();

		private ListViewWithoutLongClick _formsAgencyList;

		public AgenciesListPage() : base(App.Locator.AgenciesList)
		{
			InitPage();
		}

 		public AgenciesListPage(Location itemAutocompletion) : base(App.Locator.AgenciesList) 
		{
      		InitPage();
      		// This runs after InitPage, so InitPage's fallback may first copy the locator's
      		// selected item, and this line then overwrites it with the passed location.
      		Vm.LocationFromAutocompletion = itemAutocompletion;
		}

		private void InitPage()
		{
			InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, false);

			// The locator's autocompletion selection is used only when the view model has no
			// location yet and both the locator entry and its SelectedItem are non-null.
			if (Vm.LocationFromAutocompletion == null && App.Locator.AgenciesAutocompletion != null && App.Locator.AgenciesAutocompletion.SelectedItem != null) {
				Vm.LocationFromAutocompletion = App.Locator.AgenciesAutocompletion.SelectedItem;
			}

			InitList();

			// The button and a single tap anywhere on PickerLayout both lead to
			// CategoryPicker.Focus.
			CategoryPickerBtn.Command = new ExclusiveRelayCommand(()=> CategoryPicker.Focus());

			PickerLayout.GestureRecognizers.Add(
					new TapGestureRecognizer
					{
						NumberOfTapsRequired = 1,
						Command = new Command(o =>
						{
							CategoryPicker.Focus();
						})
					});
		}

		private void InitList()
		{
			
			// Detaches handlers from any list created earlier before the fields are replaced by
			// new instances.
			UnRegisterEvents();

			if(Device.OS == TargetPlatform.Android)
			{

				_nativeAgencyList = new AgencyNativeListViewAndroid();

				_nativeAgencyList.HorizontalOptions = LayoutOptions.FillAndExpand;
				_nativeAgencyList.VerticalOptions = LayoutOptions.FillAndExpand;

				_nativeAgencyList.CellViews = _cellView;
				// Null SearchedAgencies means the source stays empty; otherwise the grouped
				// results are wrapped.
				if (Vm.SearchedAgencies != null) {
					_dataSource = new PeAgencyNativeDataSource (Vm.GroupedAgencyResults);
				}

				_nativeAgencyList.DataSource = _dataSource;

			} else {

				_formsAgencyList = new ListViewWithoutLongClick ()
				{
					IsGroupingEnabled = true,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					BackgroundColor = UIConstants.BACKGROUND_COLOR,
					RowHeight = 98,
					SeparatorVisibility = SeparatorVisibility.Default,
					SeparatorColor = UIConstants.SEPARATOR_COLOR,
					Footer = null,
					FooterTemplate = new DataTemplate(() => {
						// Footer is null but a template is still given, and it yields a zero-sized
						// BoxView in the background color.
						var placeholderButNotReally = new BoxView();
						placeholderButNotReally.WidthRequest = 0;
						placeholderButNotReally.HeightRequest = 0;
						placeholderButNotReally.BackgroundColor = UIConstants.BACKGROUND_COLOR;
						return placeholderButNotReally;
						}), 
					GroupDisplayBinding = new Binding("Key"),
					GroupHeaderTemplate = new DataTemplate(typeof(AgencyGroupHeader)),
					HasUnevenRows = true
				};

				// The path is resolved against the list's inherited binding context, and
				// OnViewModelPropertyChanged listens for this same property name.
				_formsAgencyList.SetBinding(ItemsView<Cell>.ItemsSourceProperty, new Binding(nameof(Vm.GroupedAgencyResults)));
				_formsAgencyList.ItemTemplate = new DataTemplate(typeof(AgencyItemViewCell));
				// Each cell gets the whole Agency object, not one of its properties.
				_formsAgencyList.ItemTemplate.SetBinding(AgencyItemViewCell.AgencyProperty, new Binding("."));

			}

			RegisterEvents();

			// The layout ends up holding one list, and the native list wins if both fields were
			// set.
			if (this.AgenciesListLayout.Children != null) {
				if (this.AgenciesListLayout.Children.Count > 0) {
					this.AgenciesListLayout.Children.Clear();
				}

				if (null != _nativeAgencyList) {
					AgenciesListLayout.Children.Add(_nativeAgencyList);
				}
				else if (null != _formsAgencyList) 
				{
					AgenciesListLayout.Children.Add(_formsAgencyList);
				}
			}
		}

		/// <summary>
		/// Order: base cleanup, then detach this page's handlers, then remove bindings.
		/// </summary>
		public override void RemoveListenersOnDispose ()
		{
			base.RemoveListenersOnDispose ();

			UnRegisterEvents ();

			base.UnapplyBindings ();
		}

		private void UnRegisterEvents()
		{			
			if (null != Vm)
			{
				Vm.PropertyChanged -= OnViewModelPropertyChanged;
			}

			if (null != _nativeAgencyList)
			{
				_nativeAgencyList.OnListItemSelected -= HandleEventNativeListViewItemSelected;
			}
			if (null != _formsAgencyList)
			{
				_formsAgencyList.ItemTapped -= HandleEventFormsListViewItemSelected;
			}
			CategoryPicker.SelectedIndexChanged -= HandleOnCategorySelectedIndexChanged;
		}

		private void RegisterEvents()
		{
			// Detaching first keeps repeated calls from stacking duplicate handlers on the same
			// instances.
			UnRegisterEvents();
			Vm.PropertyChanged += OnViewModelPropertyChanged;

			if (null != _nativeAgencyList)
			{
				_nativeAgencyList.OnListItemSelected += HandleEventNativeListViewItemSelected;
			}
			if (null != _formsAgencyList)
			{
				_formsAgencyList.ItemTapped += HandleEventFormsListViewItemSelected;
			}
			CategoryPicker.SelectedIndexChanged += HandleOnCategorySelectedIndexChanged;
		}

		/// <summary>
		/// Vm
		/// </summary>
		/// <value>The vm.</value>
		public AgenciesListViewModel Vm{
			get{return base.Vm<AgenciesListViewModel>();}
		}

		private void HandleEventNativeListViewItemSelected(object item)
		{
			// The native event passes a plain object; anything other than an Agency throws at this
			// cast.
			Vm.SelectedItem = (Agency)item;
		}

		private void HandleEventFormsListViewItemSelected(object sender, ItemTappedEventArgs e)
		{
			// Clears the Forms list's own selection so the row does not stay highlighted; the
			// chosen agency lives in Vm.SelectedItem.
			this._formsAgencyList.SelectedItem = null;
			Vm.SelectedItem = (Agency)e.Item;
		}

		private void 
		OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Other property changes are ignored.
			if(e.PropertyName.Equals("GroupedAgencyResults"))
			{
				Device.BeginInvokeOnMainThread(() => {
					// Scrolls only when the first group exists and has an item, so empty results
					// cause no scroll; on Android _formsAgencyList is null, so this is skipped.
					if(null != _formsAgencyList && null != _formsAgencyList.ItemsSource && (_formsAgencyList.ItemsSource as System.Collections.IEnumerable).Cast<Grouping<string,Agency>>().Any() && (_formsAgencyList.ItemsSource as System.Collections.IEnumerable).Cast<Grouping<string,Agency>>().FirstOrDefault().Any() ) {
						_formsAgencyList.ScrollTo((_formsAgencyList.ItemsSource as System.Collections.IEnumerable).Cast<Grouping<string,Agency>>().FirstOrDefault().First(), ScrollToPosition.Start, false);
					}
				});
				
				if(Device.OS == TargetPlatform.Android)
				{					
					// Null SearchedAgencies gives an empty source, which clears the native list.
					if (Vm.SearchedAgencies != null) {
						_dataSource = new PeAgencyNativeDataSource (Vm.GroupedAgencyResults);
					}
					else {
						_dataSource = PeAgencyNativeDataSource.EmptyDataSource();
					}

					// Assigns and scrolls to the top on the main thread, since the change
					// notification may arrive from another thread.
					Device.BeginInvokeOnMainThread(() => {
						_nativeAgencyList.DataSource = _dataSource;
						_nativeAgencyList.RequestScrollToTop(false);
					});
				}
			}

		}

		public void HandleOnCategorySelectedIndexChanged(object sender, EventArgs e) {
			// Expects the picker's items to follow the order of Vm.AgenciesCategory, since the
			// index is used directly on that list.
			var selectedIndex = ((NormeZo.Commons.Components.ZaltevanPicker)sender).SelectedIndex;
			Vm.AgenciesCategorySelected = Vm.AgenciesCategory[selectedIndex].Trim();
			Vm.UpdateFilter();
		}

		protected override void OnAppearing ()
		{
			// No page-specific work; only the base behavior runs.
			base.OnAppearing ();
		}
	}
}
