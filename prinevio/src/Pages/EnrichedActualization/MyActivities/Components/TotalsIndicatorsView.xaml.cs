/*
 * Shows the worked-hours and salary totals from a bindable indicators object. Each time the
 * property is set, directly or through a binding, both label texts and the accessibility names of
 * their containers are rewritten.
 */
using System.Linq;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Pages.EnrichedActualization.Utils;
using prinevio.Sources.Res;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities.Components {
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class TotalsIndicatorsView : Grid {

        /// <summary>
        /// With a one-way default, the view reads indicators from its source. The change callback
        /// casts the bindable object back to this view to refresh it.
        /// </summary>
        public static readonly BindableProperty IndicatorsProperty =
            BindableProperty.Create (propertyName: nameof(Indicators),
            returnType: typeof(MyActivitiesIndicators),
            declaringType: typeof(TotalsIndicatorsView),
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) => ((TotalsIndicatorsView) bindable).UpdateIndicators ());

        public TotalsIndicatorsView () {
            // Named labels and containers exist only after this call, so indicator updates must
            // come later.
            InitializeComponent ();
        }

        private void UpdateIndicators () {
            UpdateWorkedHoursLabel ();
            UpdateSalaryLabel ();
        }

        private void UpdateWorkedHoursLabel () {
            string workedHoursText = DacIndicatorsUtils.GetMyActivitiesWorkedHoursText (Indicators);
            WorkedHoursLabel.Text = workedHoursText;
            // Joins the localized title and the same hours text with a space, so a screen reader
            // hears the title and then the value.
            HoursTotalContainer.AccessibilityName = string.Join (" ", AppResources.DacMyActivitiesTotalsIndicatorsWorkedHoursTitle, workedHoursText);
        }

        private void UpdateSalaryLabel () {
            string salaryText = DacIndicatorsUtils.GetMyActivitiesSalaryText (Indicators);
            SalaryLabel.Text = salaryText;
            SalaryTotalContainer.AccessibilityName = string.Join (" ", AppResources.DacMyActivitiesTotalsIndicatorsSalaryTitle, salaryText);
        }

        public MyActivitiesIndicators Indicators {
            get { return (MyActivitiesIndicators) GetValue (IndicatorsProperty); }
            set { SetValue (IndicatorsProperty, value); }
        }
    }
}
