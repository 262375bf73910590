/*
 * Shows a mail list page whose timeline list and header filter button are driven by a mail list
 * view model. The constructor hooks list selection to the view model, subscribes to its property
 * changes, builds the filter button, then asks the view model to build the mails list. Property
 * changes restyle and show or hide the button, and a change of filter state scrolls the list to
 * the top. The subscription is removed on back press and on dispose.
 */
using SeldeTo.Core.Component;
using SeldeTo.Core.Component.Navigation.Page;
using prinevio.Sources.Pages.Component.Timeline;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Res;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using NormeZo.Commons.Components;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Mail.List
{
	public partial class MailListPage : PeContentPage
	{
		/// <summary>
		/// Stays null until AddFilterButton runs in the constructor.
		/// </summary>
		ZaltevanNativeButton _filterButton = null;

		public MailListPage()
			: base(App.Locator.MailList)
		{
			InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, false);
			(MailListView.CellViews as TimelineCellViews).Selected = HandleOnSelected;
			// Subscribing and creating the button before BuildMailsList lets property changes
			// raised while building update the button.
			AddListeners();
			AddFilterButton();
			Vm.BuildMailsList();
		}

		protected override bool OnBackButtonPressed()
		{
			// Unsubscribes before leaving so the view model no longer calls into this page.
			this.RemoveListeners();
			return base.OnBackButtonPressed();
		}

		void AddListeners()
		{
			Vm.PropertyChanged += HandleViewModelPropertyChanged;
		}

		void RemoveListeners()
		{
			Vm.PropertyChanged -= HandleViewModelPropertyChanged;
		}

        public override void RemoveListenersOnDispose()
        {
            RemoveListeners();
            base.RemoveListenersOnDispose();
        }

		void AddFilterButton()
		{
			_filterButton = new ZaltevanNativeButton()
			{
				BorderWidth = 1,
				BorderColor = UIConstants.PRIMARY_WHITE_COLOR,
				PressedBorderColor = UIConstants.PRIMARY_WHITE_COLOR.MultiplyAlpha(0.5),
				BorderRadius = 12,
				Text = AppResources.MailFilterHeaderButtonLabel,
				NormalTextColor = UIConstants.HEADER_RIGHT_BUTTON_TEXT_COLOR,
				PressedTextColor = UIConstants.HEADER_RIGHT_BUTTON_TEXT_COLOR.MultiplyAlpha(0.5),
				HeightRequest = 25,
				WidthRequest = 51,
				FontFamily = UIConstants.FONT_FAMILY_MEDIUM,
				FontSize = 9,
				Command = Vm.GoToFilterCommand
			};
			// Applies the colors for the current filter state before the button is placed in the
			// bar.
			ManageFilterButtonBackgroundColor();
			MyNavigationBar.RightView = new StackLayout()
			{
				VerticalOptions = LayoutOptions.CenterAndExpand,
				Padding = new Thickness(0,0,15,0),
				Children = { _filterButton }
			};
		}

		void ManageFilterButtonBackgroundColor()
		{
			if (_filterButton != null) {
				// Green while a filter is active, transparent otherwise; the pressed color follows
				// the same rule.
				_filterButton.BackgroundColor = Vm.HasFilter ? UIConstants.PRIMARY_GREEN_COLOR : Color.Transparent;
				_filterButton.PressedBackgroundColor = Vm.HasFilter ? UIConstants.PRIMARY_GREEN_PRESSED_COLOR : Color.Transparent;
			}
		}

		void HandleViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only a HasFilter change scrolls and restyles; the visibility update below runs for
			// every property change.
			if (e.PropertyName.Equals("HasFilter"))
			{
				MailListView.ScrollRequest(NormeZo.Commons.Components.ZaltevanListView.ZaltevanListViewScrollType.TOP, true);
				ManageFilterButtonBackgroundColor();
			}
			// With no mails and no filter the button hides; a filter alone keeps it visible.
			_filterButton.IsVisible = Vm.HasMails || Vm.HasFilter;
		}

		void HandleOnSelected(prinevio.Sources.Pages.Component.Timeline.Data.TimelineCellViewData item)
		{
			Vm.ItemSelectedCommand.Execute(item);
		}

		public MailListViewModel Vm
		{
			get { return Vm<MailListViewModel>(); }
		}
	}
}
