/*
 * Shows one agency's details: the constructor puts the agency on the view model, registers the
 * content layout's position against the tips banner, builds the opening-hours grid and fills the
 * types layout. The map is built only on the first OnAppearing, which sizes it from the page
 * height left after the header and the data layout. Every layout constraint and the map size read
 * live view sizes, so the map is built after construction rather than in it.
 */
using SeldeTo.Core.Commands;
using SeldeTo.Core.Component.Navigation.Page;
using prinevio.Sources.Pages.Agencies.Detail.Model;
using prinevio.Sources.Pages.Agencies.Utils;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Database.Models;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace prinevio.Sources.Pages.Agencies.Detail
{
    using Agency = prinevio.Sources.Services.Database.Models.Agency;
    using Map = Xamarin.Forms.Maps.Map;
    public partial class AgencyDetailPage : PeContentPage
    {
        /// <summary>
        /// Radius in kilometres around the agency position that sets the visible map region.
        /// </summary>
        const double MAP_RADIUS = 2.0;
        /// <summary>
        /// Smallest map height, and also the amount held back before any surplus height is shared
        /// with the map.
        /// </summary>
        const int MINIMUM_HEIGHT_FOR_MAP = 110;

        /// <summary>
        /// Stays null until the first OnAppearing, so it also marks whether the map has been built.
        /// </summary>
        Map AgencyMap;

        public AgencyDetailPage(Agency agency) : base(App.Locator.AgencyDetail)
        {
            InitializeComponent();

            // Assigned before the hours grid and types layout are built, since both read from the
            // view model.
            Vm.AgencyItem = agency;

            UpdateContentLayoutConstraint();

            LoadAgencyHours();

            NavigationPage.SetHasNavigationBar(this, false);

            AgenciesHelper.PopulateTypesLayout(TypesLayout, Vm.AgencyItem);

            // The content constraints read Tips.IsVisible, so once the tips are hidden the content
            // takes the header-based y position and height.
            Tips.TapCommand = new ExclusiveRelayCommand(() => Tips.IsVisible = false);
        }

        public AgencyDetailViewModel Vm => Vm<AgencyDetailViewModel>();

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Lazyloading, it's quite heavy to render
            if (AgencyMap == null)
            {
                // The null check means later appearances reuse the same map instead of rebuilding
                // it.
                InitMap();
            }
        }

        void InitMap()
        {
            // Scrolling, zoom and input are all off, so the map only shows a fixed view.
            AgencyMap = new Map
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                IsShowingUser = false,
                HasScrollEnabled = false,
                HasZoomEnabled = false,
                IsEnabled = false,
            };

            // With no agency the map is still added, but it has no region or pin.
            if (Vm.AgencyItem != null)
            {
                var position = new Position(Vm.AgencyItem.Latitude, Vm.AgencyItem.Longitude);

                AgencyMap.MoveToRegion(MapSpan.FromCenterAndRadius(position, Distance.FromKilometers(MAP_RADIUS)));

                var pin = new Pin
                {
                    Type = PinType.SearchResult,
                    Position = position,
                    Label = string.Empty,
                    Address = string.Empty,
                };

                AgencyMap.Pins.Add(pin);
            }

            // Dynamic map height
            var mapHeight = MINIMUM_HEIGHT_FOR_MAP;

            // Height left after header, data layout and the minimum map height. Example: if these
            // leave a surplus of 200, mapHeight becomes 110 + 200 / 2 = 210; with no surplus it
            // stays at 110.
            var container = Height - UIConstants.HEADER_HEIGHT - DataLayout.Height - MINIMUM_HEIGHT_FOR_MAP;
            if (container > 0)
            {
                // The map takes half the surplus, and the int cast drops any fraction.
                mapHeight = (int)(MINIMUM_HEIGHT_FOR_MAP + ((Height - UIConstants.HEADER_HEIGHT - DataLayout.Height - MINIMUM_HEIGHT_FOR_MAP) / 2));
            }

            AgencyMap.HeightRequest = mapHeight;
            MapsLayout.HeightRequest = mapHeight;
            // Width comes from the page's current Width.
            AgencyMap.WidthRequest = Width;

            // Clearing first keeps exactly one map in MapsLayout.
            MapsLayout.Children.Clear();
            MapsLayout.Children.Add(AgencyMap);
        }

        void LoadAgencyHours()
        {
            // Cleared so that rebuilding never stacks a second grid.
            HourData.Children.Clear();

            if (Vm.AgencyHours != null && Vm.AgencyHours.Count > 0)
            {
                var grid = new Grid
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.Start,
                    ColumnSpacing = 5,
                    RowSpacing = 5,
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    }
                };

                // Counts every grid row, spacer rows included, so the day label and its hour lines
                // land on the right rows.
                var currentRow = 0;
                foreach (var hourItem in Vm.AgencyHours)
                {
                    // The day label goes in column 0 on the item's first row, and the opening and
                    // meeting lines stack below each other in column 1.
                    grid.Children.Add(GetDayLabel(hourItem.Day), 0, currentRow);

                    if (hourItem.Hour != null)
                    {
                        grid.Children.Add(GetHoursLabel(hourItem.Hour), 1, currentRow);
                        grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                        currentRow++;
                    }

                    if (hourItem.MeetingHour != null)
                    {
                        grid.Children.Add(GetMeetingHoursLabel(hourItem.MeetingHour), 1, currentRow);
                        grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                        currentRow++;
                    }

                    // minimal height of a row
                    if (hourItem != Vm.AgencyHours.Last())
                    {
                        // A zero-height spacer between days, so RowSpacing adds gaps on both
                        // sides. Example: two days with only opening hours give rows 0 (day one),
                        // 1 (spacer) and 2 (day two), and the last day gets no spacer.
                        grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.0) });
                        currentRow++;
                    }
                }

                HourData.Children.Add(grid);
                HourLayout.IsVisible = true;
            }
            else
            {
                // With no hours the whole section is hidden.
                HourLayout.IsVisible = false;
            }
        }

        Label GetDayLabel(string text)
        {
            return new Label
            {
                Text = text,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Start,
                Style = StylesConstants.CONTENT_BOLD_TEXT
            };
        }

        Label GetHoursLabel(string text)
        {
            // The plain string becomes a formatted text with a single span.
            return new Label
            {
                FormattedText = text,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Start,
                Style = StylesConstants.CONTENT_SIMPLE_TEXT
            };
        }

        Label GetMeetingHoursLabel(string text)
        {
            var formatedLabel = new FormattedString();

            // The meeting time in a light font at size 14.
            formatedLabel.Spans.Add(new Span
            {
                Text = text,
                ForegroundColor = UIConstants.AGENCY_DETAIL_MEETING_HOURS_TEXT_COLOR,
                FontSize = 14,
                FontFamily = UIConstants.FONT_FAMILY_LIGHT
            });

            // A localized suffix after a space, in the same colour but in a smaller medium font.
            formatedLabel.Spans.Add(new Span
            {
                Text = $" {AppResources.AgencyDetailMeetingHourLabel}",
                ForegroundColor = UIConstants.AGENCY_DETAIL_MEETING_HOURS_TEXT_COLOR, 
                FontSize = 11,
                FontFamily = UIConstants.FONT_FAMILY_MEDIUM
            });

            return new Label
            {
                FormattedText = formatedLabel,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Start,
            };
        }

        void UpdateContentLayoutConstraint()
        {
            // With the tips shown, the content starts just below them and its height is parent
            // height minus header minus tips height plus 9. For a parent of 800 with tips of 50,
            // that is 759 minus the header. With the tips hidden, the content starts at the header
            // height and fills the rest of the page.
            MyRelativeLayout.Children.Add(ContentLayout,
        xConstraint: Constraint.RelativeToParent((parent) => parent.X),
        yConstraint: Constraint.RelativeToView(Tips, (parent, view) => view.IsVisible ? view.Y + view.Height : UIConstants.HEADER_HEIGHT),
        widthConstraint: Constraint.RelativeToParent((parent) => parent.Width),
        heightConstraint: Constraint.RelativeToView(Tips, (parent, view) => view.IsVisible ? parent.Height - UIConstants.HEADER_HEIGHT - view.Height + 9.0 : parent.Height - UIConstants.HEADER_HEIGHT)
            );
        }
    }
}
