/*
 * Shows an agency's details over a map, with a draggable backdrop panel on top. The constructor
 * resolves the view model, initialises it with the agency, builds the UI and centres the map on
 * the agency's coordinates. The `_currentBackdropViewState` field mirrors the backdrop's state, so
 * the drag-icon toggle and the header styling can read it. Backdrop handlers are attached in
 * `OnAppearing` and removed in `OnDisappearing`. The footer size handler runs once, to add the
 * footer's height to the front view's minimum height.
 */
using System;
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.DI;
using NormeZo.UIComponents.Views.BackdropViews;
using Xamarin.Forms;
using NormeZo.Utils.Commands;
using prinevio.Sources.Model.Agency.Data;
using Xamarin.Forms.Maps;

namespace prinevio.Sources.Pages.Agency.AgencyDetails
{
	public partial class AgencyDetailsPage : PeContentPage
	{
		/// <summary>
		/// Distance in kilometres from the agency to the edge of the initial map region.
		/// </summary>
		private const double MAP_RADIUS = 2.0;
		/// <summary>
		/// Fade durations in milliseconds, passed to `FadeTo`.
		/// </summary>
		private const uint HEADER_FADE_TO_LENGTH = 80;
		private const uint FRONT_VIEW_FADE_TO_LENGTH = 100;

		private DSBackdropState _currentBackdropViewState;

		private IAgencyDetailsViewModel Vm => Vm<IAgencyDetailsViewModel>();

		public AgencyDetailsPage(AgencyData agency, AgencyPagesInitParams initParams = null) : base(DependencyResolver.Current.Resolve<IAgencyDetailsViewModel>())
		{
			EnableMultitouch = true;
			// Runs before `InitMap`, which reads `Vm.Agency`; missing params fall back to a new
			// default instance.
			Vm.Init(agency, initParams ?? new AgencyPagesInitParams());
			InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, false);

			InitMap();
			_currentBackdropViewState = BackdropView.InitialState;
			BackdropView.DragIconClickedCommand = new ExclusiveCommand(OnBackdropViewDragIconClicked);
			// Attached here rather than in `OnAppearing`, because the handler detaches itself
			// after its first call.
			FooterLayout.SizeChanged += FooterLayoutOnSizeChanged;
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			BackdropView.StateChanged += BackdropViewOnStateChanged;
			BackdropView.FrontContentScrolled += BackdropViewOnFrontContentScrolled;
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			BackdropView.StateChanged -= BackdropViewOnStateChanged;
			FooterLayout.SizeChanged -= FooterLayoutOnSizeChanged;
			BackdropView.FrontContentScrolled -= BackdropViewOnFrontContentScrolled;
		}

		private async void OnBackdropViewDragIconClicked()
		{
			// From `Middle` it goes to `Minimized`; from any other state, including `Full`, it
			// goes to `Middle`.
			DSBackdropState newState = _currentBackdropViewState == DSBackdropState.Middle ? DSBackdropState.Minimized : DSBackdropState.Middle;
			await BackdropView.ChangeBackDropStateWithAnimation(newState);
		}

		private void FooterLayoutOnSizeChanged(object sender, EventArgs e)
		{
			// A positive height is added once, e.g. a minimum of 200 plus a 60 footer gives 260.
			// The handler then detaches even when the height was zero, so later resizes add
			// nothing.
			if (FooterLayout.Height > 0)
			{
				BackdropView.FrontViewMinHeight += FooterLayout.Height;
			}

			FooterLayout.SizeChanged -= FooterLayoutOnSizeChanged;
		}

		private void BackdropViewOnFrontContentScrolled(object sender, bool e)
		{
			HeaderViewContainer.IsShadowVisible = e;
		}

		private void InitMap()
		{
			// A null agency or either missing coordinate leaves the map unmoved and without a pin.
			if (Vm.Agency?.Latitude == null || Vm.Agency.Longitude == null) return;

			var position = new Position(Vm.Agency.Latitude.Value, Vm.Agency.Longitude.Value);
			Map.MoveToRegion(MapSpan.FromCenterAndRadius(position, Distance.FromKilometers(MAP_RADIUS)));
			Map.Pins.Add(new Pin
			{
				Type = PinType.SearchResult,
				Position = position,
				Label = string.Empty
			});
		}

		private void BackdropViewOnStateChanged(object sender, DSBackdropState e)
		{
			_currentBackdropViewState = e;

			// In `Full`, the header loses its shadow, gains a 1-wide border and fades its overlay
			// in; other states reverse all three.
			HeaderContainer.IsShadowVisible = _currentBackdropViewState != DSBackdropState.Full;
			HeaderContainer.BorderWidth = _currentBackdropViewState == DSBackdropState.Full ? 1 : 0;
			HeaderContainerFade.FadeTo(_currentBackdropViewState == DSBackdropState.Full ? 1 : 0, HEADER_FADE_TO_LENGTH);
			// The front content is hidden in Closed and shown in Open and Middle.
			BackdropFrontView.FadeTo(_currentBackdropViewState == DSBackdropState.Minimized ? 0 : 1, FRONT_VIEW_FADE_TO_LENGTH);
		}
	}
}
