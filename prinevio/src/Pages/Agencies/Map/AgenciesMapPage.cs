/*
 * Shows a list of agencies as pins on a map, with a header that changes depending on whether the
 * page is modal or pushed. The constructor resolves the view model, stores the agencies on it and
 * builds the map at once. InitMap fits the visible region to the agencies' bounding box and adds
 * one pin for each agency. OnAppearing sets up the header buttons and subscribes to the view
 * model's property changes, and OnDisappearing removes that subscription, so the two calls must
 * stay paired. When detail-on-click is enabled, tapping a pin opens that agency's detail through
 * the view model.
 */
using System.Collections.Generic;
using System.ComponentModel;
using prinevio.Sources.Pages.Constants;
using SeldeTo.Core.Localization;
using Plugin.Geolocator.Abstractions;
using prinevio.Sources.Pages.Agencies.Utils;
using prinevio.Sources.Services.Database.Models;
using prinevio.Sources.Utils;
using SeldeTo.Core.Component;
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.Commons.Behaviors;
using NormeZo.DI;
using Xamarin.Forms;
using Position = Xamarin.Forms.Maps.Position;

namespace prinevio.Sources.Pages.Agencies.Map
{
    using Agency = prinevio.Sources.Services.Database.Models.Agency;
    public partial class AgenciesMapPage : PeContentPage
    {
        /// <summary>
        /// Added to the bounding box radius so pins near the edge are not drawn on the map border;
        /// for example, a 3 km box radius gives a 5 km span radius.
        /// </summary>
        private const double MAP_RADIUS_MARGIN_KM = 2;
        /// <summary>
        /// Set once at construction; it decides both the pin subtitle and whether pins get a click
        /// handler.
        /// </summary>
        private bool _displayDetailOnClick;

        public AgenciesMapPage(List<Agency> agencies, string title, bool displayDetailOnClick)
            : base(null)
        {
            // The context must be set before anything reads Vm, and InitializeComponent must run
            // before navigationBar or AgenciesMap is touched; AgenciesItems is assigned before
            // InitMap so the map has data to draw.
            SetContext(DependencyResolver.Current.Resolve<AgenciesMapViewModel>());
            InitializeComponent();
            navigationBar.Title = title;
            _displayDetailOnClick = displayDetailOnClick;
            NavigationPage.SetHasNavigationBar(this, false);
            Vm.AgenciesItems = agencies;
            InitMap();
        }

        public AgenciesMapViewModel Vm
        {
            get { return Vm<AgenciesMapViewModel>(); }
        }

        public override void RemoveListenersOnDispose()
        {
            base.RemoveListenersOnDispose();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Modal pages get a 17 by 17 close button on the right and no back arrow; pushed pages
            // get the reverse, a 15 by 9 back arrow and no right button. Both branches set all ten
            // header properties, so nothing from a previous state carries over.
            if (Vm.IsPageModal(this))
            {
               navigationBar.RightButtonCommand = Vm.GoBackModalCommand;
                navigationBar.RightButtonNormalIconSource = "default_header_close.png";
                navigationBar.RightButtonIconHeightRequest = 17;
                navigationBar.RightButtonIconWidthRequest = 17;
                navigationBar.RightButtonIsVisible = true;

                navigationBar.BackCommand = null;
                navigationBar.BackButtonNormalIconSource = null;
                navigationBar.BackButtonIconHeightRequest = 0;
                navigationBar.BackButtonIconWidthRequest = 0;
                navigationBar.BackButtonIsVisible = false;
            }
            else
            {
                navigationBar.RightButtonCommand = null;
                navigationBar.RightButtonNormalIconSource = null;
                navigationBar.RightButtonIconHeightRequest = 0;
                navigationBar.RightButtonIconWidthRequest = 0;
                navigationBar.RightButtonIsVisible = false;

                navigationBar.BackCommand = Vm.GoBackCommand;
                navigationBar.BackButtonNormalIconSource = "default_header_arrow_back.png";
                navigationBar.BackButtonIconHeightRequest = 15;
                navigationBar.BackButtonIconWidthRequest = 9;
                navigationBar.BackButtonIsVisible = true;
            }

            // Subscribed on each appearance and removed in OnDisappearing, so the handler is
            // attached at most once while the page is visible.
            Vm.PropertyChanged += OnViewModelPropertyChanger;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            Vm.PropertyChanged -= OnViewModelPropertyChanger;
        }

        private void OnViewModelPropertyChanger(object sender, PropertyChangedEventArgs e)
        {
            // Only this property name triggers a rebuild; any other property change is ignored.
            if (e.PropertyName.Equals("AgenciesItem"))
            {
                InitMap();
            }
        }

        private void InitMap()
        {
            // A null list leaves the map untouched; an empty list adds no pins and never moves the
            // region.
            if (Vm.AgenciesItems != null)
            {
                // Calcul de la position de chaque agency
                var agenciesPositions = new Dictionary<Agency, Position>();
                foreach (var agency in Vm.AgenciesItems)
                {
                    // Dictionary.Add throws if the same agency, by its equality, appears twice in
                    // the list.
                    agenciesPositions.Add(agency, new Position(agency.Latitude, agency.Longitude));
                }

                // One box covers all agency positions; its center and radius set the map region
                // below.
                var boundingBox =
                    GeoMathUtils.BoundingBoxOf(new List<Position>(agenciesPositions.Values));

                foreach (var agency in Vm.AgenciesItems)
                {
                    // The region is identical on every pass: centered on the box, with the margin
                    // added to its radius.
                    AgenciesMap.MoveToRegion(
                            Xamarin.Forms.Maps.MapSpan.FromCenterAndRadius(
                                    boundingBox.Center,
                                    Xamarin.Forms.Maps.Distance.FromKilometers(boundingBox.RadiusInKm + MAP_RADIUS_MARGIN_KM)
                            )
                    );

                    Xamarin.Forms.Maps.Pin pin = new Xamarin.Forms.Maps.Pin();

                    pin.Type = Xamarin.Forms.Maps.PinType.SearchResult;
                    pin.Position = agenciesPositions[agency];
                    pin.Label = agency.Name;
                    // With detail-on-click, the subtitle invites a tap instead of showing the
                    // formatted address.
                    pin.Address = _displayDetailOnClick ? Res.AppResources.MapPinSeeMore : AgenciesHelper.FormatAddress(agency);
                    if (_displayDetailOnClick)
                    {
                        // The lambda captures this iteration's agency, so each pin opens the
                        // detail of its own agency.
                        pin.Clicked += (sender, e) => { Vm.GoToDetailCommand.Execute(agency); };
                    }
                    AgenciesMap.Pins.Add(pin);
                }
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // When the page is modal, the modal is closed and true marks the back press as
            // handled; otherwise the default back behaviour runs.
            if (Vm.NavigationService.IsPageModal(this))
            {
                Vm.NavigationService.GoBackModal();
                return true;
            }
            return base.OnBackButtonPressed();
        }
    }
}
