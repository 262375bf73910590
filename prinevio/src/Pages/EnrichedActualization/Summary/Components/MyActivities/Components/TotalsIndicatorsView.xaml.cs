/*
 * Shows worked-hours and salary totals from a bindable indicators object. It refreshes two labels
 * and the accessibility names of their containers whenever that object changes. The constructor
 * runs the same refresh once, so both labels get text from DacIndicatorsUtils before any value is
 * bound.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SeldeTo.Core.Localization;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Res;
using prinevio.Sources.Pages.EnrichedActualization.Utils;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyActivities.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TotalsIndicatorsView : StackLayout
    {
        /// <summary>
        /// Changing the bound value routes through this callback to redraw both totals.
        /// </summary>
        public static readonly BindableProperty IndicatorsProperty =
           BindableProperty.Create(nameof(Indicators), typeof(MyActivitiesIndicators), typeof(TotalsIndicatorsView), propertyChanged: (bindable, oldValue, newValue) => ((TotalsIndicatorsView)bindable).UpdateIndicators());

        public MyActivitiesIndicators Indicators
        {
            get { return (MyActivitiesIndicators)GetValue(IndicatorsProperty); }
            set { SetValue(IndicatorsProperty, value); }
        }

        public TotalsIndicatorsView()
        {
            // Must run before UpdateIndicators, because the labels and containers it sets are
            // created here.
            InitializeComponent();
            // Indicators still holds its default value here, which is passed to the text helpers.
            UpdateIndicators();
        }

        private void UpdateIndicators()
        {
            UpdateWorkedHoursLabel();
            UpdateSalaryLabel();
        }

        private void UpdateWorkedHoursLabel()
        {
            var workedHours = DacIndicatorsUtils.GetMyActivitiesWorkedHoursText(Indicators);
            WorkedHoursLabel.Text = workedHours;
            // Joins the title and the value with a space, so the container is announced as one
            // item.
            HoursTotalContainer.AccessibilityName = string.Join(" ",
                                                                AppResources.DacMyActivitiesTotalsIndicatorsWorkedHoursTitle,
                                                                workedHours);
        }

        private void UpdateSalaryLabel()
        {
            var salary = DacIndicatorsUtils.GetMyActivitiesSalaryText(Indicators);
            SalaryLabel.Text = salary;
            SalaryTotalContainer.AccessibilityName = string.Join(" ",
                                                                 AppResources.DacMyActivitiesTotalsIndicatorsSalaryTitle,
                                                                 salary);
        }
    }
}
