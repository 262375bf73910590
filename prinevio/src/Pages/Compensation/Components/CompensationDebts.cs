/*
 * Renders a list of debts as a vertical stack of rows, with a loading state. Setting Debts
 * rebuilds the rows in DebtsContent from the incoming list and shows MainView only when that list
 * has entries. Changing IsLoading hands control to a ViewLoadingManager built in the constructor
 * over LoadingIndicatorView and MainView. That manager reads IsLoading through a delegate, so it
 * always sees the current value rather than a copy.
 */
using Xamarin.Forms;
using prinevio.Sources.Domains.PaymentsAndDebts;
using System.Collections.Generic;
using prinevio.Sources.Pages.Constants;
using NormeZo.Commons.Components;
using prinevio.Sources.Services.Pages;

namespace prinevio.Sources.Pages.Compensation.Components
{
	public partial class CompensationDebts : StackLayout
    {
		/// <summary>
		/// Is the Debts ?
		/// </summary>
        public static BindableProperty DebtsProperty =
			BindableProperty.Create (
				"Debts",
				typeof(List<DebtsData>),
				typeof(CompensationDebts),
				default(List<DebtsData>), 
				BindingMode.OneWay,
				propertyChanging: (bindable, oldValue, newValue) =>{ ((CompensationDebts)bindable).UpdateDebtsContent(newValue as List<DebtsData>);});

		/// <summary>
		/// Reads and writes go through the bindable property, so a binding or a direct set both
		/// trigger the row rebuild.
		/// </summary>
		public List<DebtsData> Debts { get { return (List<DebtsData>)GetValue (DebtsProperty); } set { SetValue (DebtsProperty, value); } }

		/// <summary>
		/// Is all the Debts component is loading datas ?
		/// </summary>
        public static BindableProperty IsLoadingProperty =
            BindableProperty.Create(
                "IsLoading",
                typeof(bool),
                typeof(CompensationDebts),
                defaultValue: true,
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) => { ((CompensationDebts)bindable).UpdateLoading(); });

        /// <summary>
        /// The default is true, and propertyChanged fires only on a real change, so UpdateLoading
        /// first runs when the value becomes false.
        /// </summary>
        public bool IsLoading { get { return (bool)GetValue(IsLoadingProperty); } set { SetValue(IsLoadingProperty, value); } }

        /// <summary>
        /// Manage loading rendering
        /// </summary>
        private ViewLoadingManager _debtsLoadingManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="prinevio.Sources.Pages.Compensation.Components.CompensationDebts"/> class.
        /// </summary>
        public CompensationDebts ()
		{
			// The XAML part must load first, because MainView, DebtsContent and
			// LoadingIndicatorView come from it.
			InitializeComponent ();

            // MainView starts hidden and becomes visible only once a non-empty Debts list has been
            // rendered.
            MainView.IsVisible = false;

			_debtsLoadingManager = new ViewLoadingManager(LoadingIndicatorView, (View)MainView, () => IsLoading);
        }

        /// <summary>
        /// Runs from propertyChanging, before the new value is stored, so the Debts getter would
        /// still return the old list here; it therefore works only from the list it is passed.
        /// </summary>
        private void UpdateDebtsContent(List<DebtsData> debts)
        {
            // Old rows are cleared first, so a null or empty list leaves the content empty rather
            // than stale.
            DebtsContent.Children.Clear();

            if (debts != null && debts.Count > 0)
            {
                {
                    // Each debt gets its own grid: a flexible left column holds the number and
                    // date on two rows, and an auto-width right column holds the amount.
                    Grid DebtItem = null;
                    foreach (DebtsData debt in debts)
                    {
                        DebtItem = new Grid();
                        DebtItem.VerticalOptions = LayoutOptions.Start;
                        DebtItem.HorizontalOptions = LayoutOptions.FillAndExpand;
                        DebtItem.ColumnSpacing = 6;
                        DebtItem.RowSpacing = 0;
                        DebtItem.Padding = new Thickness(0, 10, 0, 10);

                        DebtItem.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                        DebtItem.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                        DebtItem.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                        DebtItem.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                        DebtItem.Children.Add(
                            new Label
                            {
                                Text = string.Format("N°{0}", debt.Id),
                                TextColor = UIConstants.COMPENSATION_PAGE_DEBTS_ID_TEXT_COLOR,
                                FontSize = 13,
                                FontFamily = UIConstants.FONT_FAMILY_LIGHT,
                                HorizontalOptions = LayoutOptions.Start
                            }, 0, 0
                        );

                        DebtItem.Children.Add(
                            new Label
                            {
                                Text = string.Format("{0:dd/MM/yyyy}", debt.Date),
                                TextColor = UIConstants.COMPENSATION_PAGE_DEBTS_DATE_TEXT_COLOR,
                                FontSize = 13,
                                FontFamily = UIConstants.FONT_FAMILY_MEDIUM,
                                HorizontalOptions = LayoutOptions.Start
                            }, 0, 1
                        );

                        // The span arguments (left 1, right 2, top 0, bottom 2) place the amount
                        // in column 1 across both rows, so it is centred against the two left
                        // labels. The N format follows the current culture with two decimals, e.g.
                        // 1234.5 gives "1,234.50 €" under en-US.
                        DebtItem.Children.Add(
                            new Label
                            {
                                Text = string.Format("{0:N} €", debt.ResultedAmount),
                                TextColor = UIConstants.COMPENSATION_PAGE_DEBTS_AMOUNT_TEXT_COLOR,
                                FontSize = 18,
                                FontFamily = UIConstants.FONT_FAMILY_LIGHT,
                                HorizontalOptions = LayoutOptions.End,
                                VerticalOptions = LayoutOptions.CenterAndExpand
                            }, 1, 2, 0, 2
                        );

                        // Each debt adds two children, the row grid and a one-pixel separator, so
                        // three debts produce six children.
                        DebtsContent.Children.Add(DebtItem);

                        DebtsContent.Children.Add(
                            new BoxView
                            {
                                HeightRequest = UIConstants.OnePixel,
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                BackgroundColor = UIConstants.SEPARATOR_COLOR
                            }
                        );
                    }
                    MainView.IsVisible = true;
                }
            }
            else
            {
                MainView.IsVisible = false;
            }
        }
        
		/// <summary>
        /// Manage Loading rendering
        /// </summary>
        private void UpdateLoading()
        {
            // The manager is called before the indicator line below, so whatever it does to
            // LoadingIndicatorView, the indicator's visibility ends up matching IsLoading.
            _debtsLoadingManager.ManageLoading();

            LoadingIndicatorView.IsVisible = IsLoading;
        }
    }
}
