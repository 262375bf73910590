/*
 * Shows the debts of a bound CompensationDebtsSummaryViewModel as tappable rows under a header row
 * that opens the debt details. When there are no debts, the whole main view is hidden. The view
 * listens to the view model's PropertyChanged event: a change to Debts rebuilds every row, and a
 * change to IsDebtsLoading refreshes the loading state. Loading is decided by one rule that counts
 * a missing view model as still loading. That rule drives both the loading manager and the
 * indicator's own visibility.
 */
using prinevio.Sources.Pages.Compensation.Detail.CompensationDebtsSummary;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Pages;
using System;
using System.ComponentModel;
using NormeZo.Commons.Components;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Compensation.Detail.DebtsSummary
{
    public partial class CompensationDebtsSummary : StackLayout
    {
        /// <summary>
        /// Built once in the constructor and given the indicator, MainView and a predicate that it
        /// reads again on each ManageLoading call.
        /// </summary>
        private ViewLoadingManager _debtsLoadingManager;
        /// <summary>
        /// Remembers which view model is subscribed, so that rebinding to another one removes the
        /// handler from the old one first.
        /// </summary>
        private CompensationDebtsSummaryViewModel _oldVm;

        public CompensationDebtsSummary()
        {
            InitializeComponent();

            // Starts hidden and stays hidden until UpdateDebtsContent finds at least one debt.
            MainView.IsVisible = false;

            _debtsLoadingManager = new ViewLoadingManager(LoadingIndicatorView, MainView, () => Vm == null || Vm.IsDebtsLoading);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Only a context of the expected view model type gets wired up; any other context
            // leaves the current rows and subscription unchanged.
            if (Vm != null)
            {
                if (_oldVm != null)
                    _oldVm.PropertyChanged -= HandleOnVmPropertyChanged;

                Vm.PropertyChanged += HandleOnVmPropertyChanged;

                _oldVm = Vm;

                // Both updates run right away because the new view model may already hold debts
                // and a loading flag before it raises any PropertyChanged.
                UpdateDebtsContent();
                UpdateLoading();
            }
        }

        private void HandleOnVmPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these two property names cause work; every other notification is ignored.
            if (e.PropertyName.Equals(nameof(Vm.Debts)))
            {
                UpdateDebtsContent();
            }
            else if (e.PropertyName.Equals(nameof(Vm.IsDebtsLoading)))
            {
                UpdateLoading();
            }
        }

        /// <summary>
        /// Null whenever the binding context is missing or of another type, and every caller checks
        /// for that case.
        /// </summary>
        private CompensationDebtsSummaryViewModel Vm => BindingContext as CompensationDebtsSummaryViewModel;

        private void UpdateDebtsContent()
        {
            // The list is rebuilt from scratch on each call, so rows never pile up across repeated
            // Debts notifications.
            DebtsContent.Children.Clear();

            if (Vm?.Debts != null && Vm.Debts.Count > 0)
            {
                // The details header row goes in first, so it always sits above the debt rows.
                AddDebsDetailsButton();

                Grid grid = null;
                ZaltevanGestureView zaltevanGestureView = null;

                foreach (var debt in Vm.Debts)
                {
                    // Every row gets the same GoToDebtsFromDetailCommand, and no command parameter
                    // is set here.
                    zaltevanGestureView = new ZaltevanGestureView
                    {
                        VerticalOptions = LayoutOptions.Start,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Spacing = 0,
                        TouchUpCommand = Vm.GoToDebtsFromDetailCommand,
                        BackgroundColor = UIConstants.BACKGROUND_COLOR
                    };

                    grid = new Grid() { VerticalOptions = LayoutOptions.Start, HorizontalOptions = LayoutOptions.FillAndExpand, ColumnSpacing = 6, RowSpacing = 0, BackgroundColor = Color.Transparent, Padding = new Thickness(10, 10, 10, 10) };
                    // Column 0 takes the remaining width for the id and date lines; column 1 is
                    // sized to fit the amount.
                    grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
                    grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });

                    grid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
                    grid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });

                    grid.Children.Add(new Label() { Text = $"N°{debt.Id}", TextColor = UIConstants.COMPENSATION_PAGE_DEBTS_ID_TEXT_COLOR, FontSize = 13, FontFamily = UIConstants.FONT_FAMILY_LIGHT, HorizontalOptions = LayoutOptions.Start }, 0, 0);

                    grid.Children.Add(new Label() { Text = $"{debt.Date:dd/MM/yyyy}", TextColor = UIConstants.COMPENSATION_PAGE_DEBTS_DATE_TEXT_COLOR, FontSize = 13, FontFamily = UIConstants.FONT_FAMILY_MEDIUM, HorizontalOptions = LayoutOptions.Start }, 0, 1);

                    // The four-index Add spans column 1 and rows 0 to 1, so the amount is centred
                    // beside both lines. The N format uses group separators and two decimals in
                    // the current culture, so 1234.5 becomes "1,234.50 €" under en-US.
                    grid.Children.Add(new Label() { Text = $"{debt.ResultedAmount:N} €", TextColor = UIConstants.COMPENSATION_PAGE_DEBTS_AMOUNT_TEXT_COLOR, FontSize = 18, FontFamily = UIConstants.FONT_FAMILY_LIGHT, HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.CenterAndExpand }, 1, 2, 0, 2);

                    zaltevanGestureView.Children.Add(grid);

                    DebtsContent.Children.Add(zaltevanGestureView);
                    // A separator follows every row, including the last one.
                    DebtsContent.Children.Add(CreateSeparator());
                }

                MainView.IsVisible = true;
            }
            else
            {
                MainView.IsVisible = false;
            }
        }

        private void AddDebsDetailsButton()
        {
            // The header opens the debts page through GoToDebtsCommand, which is separate from the
            // command used by each row.
            ZaltevanGestureView gestureView = new ZaltevanGestureView { VerticalOptions = LayoutOptions.Start, HorizontalOptions = LayoutOptions.FillAndExpand, TouchUpCommand = Vm.GoToDebtsCommand, BackgroundColor = UIConstants.BACKGROUND_COLOR, BorderRadius = 3, BorderRadiusPosition = new BorderRadiusPosition(false, false, true, true), Padding = new Thickness(0,0,0,0) };

            Grid grid = null;

            grid = new Grid() { VerticalOptions = LayoutOptions.Start, HorizontalOptions = LayoutOptions.FillAndExpand, ColumnSpacing = 6, RowSpacing = 0, Padding = new Thickness(10, 10, 10, 10) };
            // Three columns hold the icon, the label that fills the middle, and the arrow, in that
            // order.
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });

            grid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });

            grid.Children.Add(new Image() { Source = "compensation_debts.png", HeightRequest = 30, WidthRequest = 30, HorizontalOptions = LayoutOptions.Start }, 0, 0);
            grid.Children.Add(new Label() { Text = AppResources.CompensationDebtsShowDetailLabel, Style = StylesConstants.CONTENT_SIMPLE_TEXT, VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.StartAndExpand }, 1, 0);
            grid.Children.Add(new Image() { Source = "default_content_arrow_next.png", HeightRequest = 17, WidthRequest = 10, HorizontalOptions = LayoutOptions.End }, 2, 0);
            gestureView.Children.Add(grid);

            DebtsContent.Children.Add(gestureView);
            // This separator spans the full width, unlike the rows' separators, which are inset by
            // CreateSeparator.
            DebtsContent.Children.Add(new BoxView {HeightRequest = UIConstants.OnePixel, HorizontalOptions = LayoutOptions.FillAndExpand, BackgroundColor = UIConstants.SEPARATOR_COLOR });
        }

        private StackLayout CreateSeparator()
        {
            // The padding of 10 on the left and right insets the one-pixel line from the edges of
            // the list.
            StackLayout boxView = new StackLayout();
            boxView.HorizontalOptions = LayoutOptions.FillAndExpand;
            boxView.Padding = new Thickness(10, 0, 10, 0);

            boxView.Children.Add(new BoxView
            {
                HeightRequest = UIConstants.OnePixel,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = UIConstants.SEPARATOR_COLOR
            });

            return boxView;
        }

        private void UpdateLoading()
        {
            // The manager switches between the indicator and MainView using its predicate; the
            // next line sets the indicator's visibility again with the same condition.
            _debtsLoadingManager.ManageLoading();
            // A missing view model counts as loading, matching the loading manager's rule.
            LoadingIndicatorView.IsVisible = Vm == null || Vm.IsDebtsLoading;
        }
    }
}
