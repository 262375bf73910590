/*
 * Shows agencies as map pins and opens a backdrop panel with the details of whichever agency's pin
 * is tapped. The constructor initializes the view model before the XAML components are built, then
 * adds a pin for each agency that has coordinates and frames the map around those pins. Tapping a
 * pin recenters the map, places an AgencyDetailsView in the backdrop and opens it to the middle
 * state. Backdrop events, subscribed only while the page is visible, switch the header's shadow,
 * border and fades.
 */
using System;
using System.Linq;
using prinevio.Sources.Model.Agency.Data;
using prinevio.Sources.Pages.Agency.Components;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Utils;
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.DI;
using NormeZo.UIComponents.Views.BackdropViews;
using NormeZo.Utils.Commands;
using NormeZo.Utils.Extensions.Collections;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Xaml;
using Position = Xamarin.Forms.Maps.Position;

namespace prinevio.Sources.Pages.Agency.AgencyMap
{
    public partial class AgencyMapPage : PeContentPage
    {
        private const double MAP_RADIUS = 2D;
        private const uint HEADER_FADE_TO_LENGTH = 80;
        private const uint FRONT_VIEW_FADE_TO_LENGTH = 100;

        private IAgencyMapViewModel Vm => Vm<IAgencyMapViewModel>();

        private DSBackdropState _currentBackdropViewState;

        public AgencyMapPage(AgencyPagesInitParams initParams = null) : base(DependencyResolver.Current.Resolve<IAgencyMapViewModel>())
        {
            EnableMultitouch = true;

            // Init runs before InitMap, which reads Vm.Agencies; a null initParams is replaced by
            // a default instance.
            Vm.Init(initParams ?? new AgencyPagesInitParams());
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            InitMap();

            // The state is tracked here because the drag icon toggle needs the current state, and
            // it starts from the backdrop's own initial state.
            _currentBackdropViewState = BackdropView.InitialState;

            BackdropView.DragIconClickedCommand = new ExclusiveCommand(OnBackdropViewDragIconClicked, "default");

            Map.IsShowingUser = Vm.IsAgenciesSearchNearPosition;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Handlers are attached on appearing and removed on disappearing, so they fire only
            // while the page is visible and are not added twice when it reappears.
            BackdropView.StateChanged += BackdropViewOnStateChanged;
            BackdropView.FrontContentScrolled += BackdropViewOnFrontContentScrolled;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            BackdropView.StateChanged -= BackdropViewOnStateChanged;
            BackdropView.FrontContentScrolled -= BackdropViewOnFrontContentScrolled;
        }

        private async void OnBackdropViewDragIconClicked()
        {
            // Full goes to Middle; any other state, Middle or Minimized, goes to Full.
            DSBackdropState state = _currentBackdropViewState == DSBackdropState.Full ? DSBackdropState.Middle : DSBackdropState.Full;
            await BackdropView.ChangeBackDropStateWithAnimation(state);
        }

        private void BackdropViewOnStateChanged(object sender, DSBackdropState state)
        {
            _currentBackdropViewState = state;
            // When Minimized, the header gets a shadow, a 1-unit border and a fade-in of its
            // overlay over 80 ms, and these are removed in every other state.
            HeaderContainer.IsShadowVisible = _currentBackdropViewState != DSBackdropState.Minimized;
            HeaderContainer.BorderWidth = _currentBackdropViewState == DSBackdropState.Minimized ? 1 : 0;
            HeaderContainerFade.FadeTo(_currentBackdropViewState == DSBackdropState.Minimized ? 1 : 0, HEADER_FADE_TO_LENGTH);
            // The front view is hidden only in Full and shown in Middle and Minimized.
            BackdropFrontView.FadeTo(_currentBackdropViewState == DSBackdropState.Full ? 0 : 1, FRONT_VIEW_FADE_TO_LENGTH);
        }

        private void BackdropViewOnFrontContentScrolled(object sender, bool e)
        {
            HeaderViewContainer.IsShadowVisible = e;
        }

        private void InitMap()
        {
            if (Vm.Agencies == null)
            {
                return;
            }

            // InitPin skips agencies that are null or lack a latitude or longitude, so Map.Pins
            // may stay empty.
            Vm.Agencies?.ForEach(InitPin);

            if (Map.Pins.Any())
            {
                PeGeoMathUtils.BoundingBox box = PeGeoMathUtils.BoundingBoxOf(Map.Pins.Select(pin => pin.Position).ToList());
                // The radius is the pins' bounding-box radius plus a 2 km margin, so a box radius
                // of 3 km gives a 5 km span.
                Map.MoveToRegion(MapSpan.FromCenterAndRadius(box.Center, Distance.FromKilometers(box.RadiusInKm + MAP_RADIUS)));
            }
        }

        private void InitPin(AgencyData agency)
        {
            if (agency?.Latitude == null || agency.Longitude == null)
            {
                return;
            }

            Pin pin = new Pin
            {
                Type = PinType.SearchResult,
                Position = new Position(agency.Latitude.Value, agency.Longitude.Value),
                Label = agency.Name
            };

            pin.MarkerClicked += (sender, e) =>
            {
                // The default info window is suppressed so that the tap is handled only by
                // SelectAgencyPin for the agency captured here.
                e.HideInfoWindow = true;
                SelectAgencyPin(agency);
            };

            Map.Pins.Add(pin);
        }

        private void SelectAgencyPin(AgencyData agency)
        {
            // The current zoom radius is kept when the visible region is known; otherwise the
            // radius falls back to the pins' bounding box plus the margin.
            if (Map.VisibleRegion != null)
            {
                Map.MoveToRegion(MapSpan.FromCenterAndRadius(new Position(agency.Latitude ?? 0, agency.Longitude ?? 0), Map.VisibleRegion.Radius));
            }
            else
            {
                PeGeoMathUtils.BoundingBox box = PeGeoMathUtils.BoundingBoxOf(Map.Pins.Select(pin => pin.Position).ToList());
                Map.MoveToRegion(MapSpan.FromCenterAndRadius(new Position(agency.Latitude ?? 0, agency.Longitude ?? 0), Distance.FromKilometers(box.RadiusInKm + MAP_RADIUS)));
            }

            AgencyDetailsContainer.Content = new AgencyDetailsView
            {
                Agency = agency,
                NavigateToAgencyCommand = Vm.NavigateToAgencyCommand
            };

            // The animation is not awaited, so the height change and the view model call run while
            // it plays.
            BackdropView.ChangeBackDropStateWithAnimation(DSBackdropState.Middle);
            BackdropView.FrontViewMinHeight = 44 + FooterLayout.Height;

            Vm.SelectAgency();
        }
    }
}
