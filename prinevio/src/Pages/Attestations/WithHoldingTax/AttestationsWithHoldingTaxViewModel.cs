/*
 * Lets the user choose a withholding-tax attestation period and request the attestation as a PDF
 * or by post. The period is either one whole year or a range of months. Init must run first. It
 * builds the year choices from the clock service and the month labels counting back from now, puts
 * both lists in ascending order and selects the newest entries. The period commands set the choice
 * type. The PDF and post commands validate the choice, write start and end date strings into the
 * inherited Attestation, report to the tracker, and then call the base download or mail flow.
 */
using prinevio.Sources.Model.Attestations;
using NormeZo.Dialogs;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Res;
using SeldeTo.Core.ActionsManager;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using prinevio.Sources.Services.Pdf;
using NormeZo.Forms.Extras.DeviceProxies;
using NormeZo.Utils.Commands;
using NormeZo.Utils.Extensions.Strings;
using prinevio.Sources.Services.Attestations;

namespace prinevio.Sources.Pages.Attestations.WithHoldingTax
{
    public class AttestationsWithHoldingTaxViewModel : AttestationsViewModelBase
    {
        #region private fields

        private string _yearSelected;
        private string _selectedStartMonth;
        private string _selectedEndMonth;

        /// <summary>
        /// Stays NOT_INIT until the user runs OneYearCommand or PeriodCommand. Validate refuses to
        /// continue while it is NOT_INIT.
        /// </summary>
        private AttestationPeriodType _currentAttestationPeriodType;
        private ExclusiveCommand _oneYearCommand;
        private ExclusiveCommand _periodCommand;
        private readonly AttestationsWithHoldingTaxPageTracker _tracker;
        private readonly IAttestationWithHoldingTaxClockService _withHoldingTaxClockService;
        private ExclusiveCommand _getAttestationPdfCommand;
        private ExclusiveCommand _getAttestationPostCommand;

        #endregion

        #region public fields

        public AttestationPeriodType CurrentAttestationPeriodType
        {
            get => _currentAttestationPeriodType;
            // There is no equality check, so every assignment re-raises all three derived flags
            // for the view.
            set
            {
                _currentAttestationPeriodType = value;
                RaisePropertyChanged(() => HasPeriodChoice);
                RaisePropertyChanged(() => IsPeriodHighlighted);
                RaisePropertyChanged(() => IsYearHighlighted);
            }
        }

        public bool HasPeriodChoice
        {
            get => CurrentAttestationPeriodType != AttestationPeriodType.NOT_INIT;
        }

        public bool IsPeriodHighlighted
        {
            get => CurrentAttestationPeriodType == AttestationPeriodType.PERIOD;
        }

        public bool IsYearHighlighted
        {
            get => CurrentAttestationPeriodType == AttestationPeriodType.ONE_YEAR;
        }

        /// <summary>
        /// Init fills both lists, oldest entry first. The view binds to them and the selected-value
        /// properties hold entries from them.
        /// </summary>
        public List<string> AvailableYearItems { get; } = new List<string>();

        public List<string> AvailableMonthItems { get; } = new List<string>();

        #endregion

        #region constructor && init

        public AttestationsWithHoldingTaxViewModel(
            ISessionManager session,
            ILoginNavigationService navigationService,
            AttestationsWithHoldingTaxPageTracker tracker,
            IDialogManager dialogManager,
            IAttestations model,
            IPdfHelper pdfHelper,
            IModalActionsManager modalActionManager,
            IDeviceProxyService deviceProxy,
            AttestationsOpenPdfTracker pdfTracker,
            IAttestationWithHoldingTaxClockService withHoldingTaxClockService
        ) :
            base(session, navigationService, dialogManager, model, pdfHelper, modalActionManager, deviceProxy, pdfTracker)
        {
            _tracker = tracker;
            _withHoldingTaxClockService = withHoldingTaxClockService;
        }

        /// <summary>
        /// Years must be built before months, because the month loop walks AvailableYearItems in
        /// newest-first order. Both lists are reversed only after that, and InitFields then takes
        /// the last entry, which is the newest.
        /// </summary>
        public void Init()
        {
            InitAvailableYears();
            InitAvailableMonths();
            AvailableYearItems.Reverse();
            AvailableMonthItems.Reverse();
            InitFields();
        }

        /// <summary>
        /// Always adds the current year, then adds each of the two previous years only if it is not
        /// before StartYear. For example, if StartYear equals CurrentYear - 1, the list is
        /// CurrentYear and CurrentYear - 1.
        /// </summary>
        private void InitAvailableYears()
        {
            AvailableYearItems.Clear();
            AvailableYearItems.Add(CurrentYear.ToString()); // current year

            // others year to history years
            if (CurrentYear - 1 >= StartYear)
            {
                AvailableYearItems.Add((CurrentYear - 1).ToString());
            }
            if (CurrentYear - 2 >= StartYear)
            {
                AvailableYearItems.Add((CurrentYear - 2).ToString());
            }
        }

        private void InitAvailableMonths()
        {
            AvailableMonthItems.Clear();
            // The starting month comes from the device clock, while the years come from the clock
            // service.
            var currentMonth = DateTime.Now.Month;
            // Caps the total number of labels at 24 across all years. With three years and a
            // current month of 5, this yields 5 + 12 + 7 labels, so the oldest year keeps only
            // December back to June.
            var monthsCounter = 24;
            foreach (var yearItem in AvailableYearItems)
            {
                for (var i = currentMonth; i > 0 && monthsCounter > 0; --i, --monthsCounter)
                {
                    // Each label is the month name and year in the current culture with the first
                    // letter capitalized. ParsePeriodItem reads the same "MMMM yyyy" pattern back,
                    // so the two must stay in step.
                    AvailableMonthItems.Add(string.Format("{0:MMMM yyyy}", new DateTime(int.Parse(yearItem), i, 1)).CapitalizeFirst());
                }
                // Every older year is walked from December downward.
                currentMonth = 12;
            }
        }

		private void InitFields()
		{
            // Resets the choice so neither option is highlighted and HasPeriodChoice is false
            // until a command runs.
            CurrentAttestationPeriodType = AttestationPeriodType.NOT_INIT;
            if (AvailableYearItems.Count > 0)
            {
                // After the reversal, the last entries are the current year and the most recent
                // month. Start and end both default to that month.
                YearSelected = AvailableYearItems[AvailableYearItems.Count - 1];
            }
			if (AvailableMonthItems.Count > 0)
			{
				SelectedStartMonth = AvailableMonthItems[AvailableMonthItems.Count - 1];
				SelectedEndMonth = SelectedStartMonth;
			}
		}
		#endregion

		/// <summary>
		/// The setter raises PropertyChanged only when the value actually changes. The two month
		/// setters below do the same.
		/// </summary>
		public string YearSelected
        {
            get => _yearSelected;
            set
            {
                if (_yearSelected != value)
                {
                    _yearSelected = value;
                    RaisePropertyChanged(nameof(YearSelected));
                }
            }
        }

        public string SelectedStartMonth
        {
            get => _selectedStartMonth;
            set
            {
                if (_selectedStartMonth != value)
                {
                    _selectedStartMonth = value;
                    RaisePropertyChanged(nameof(SelectedStartMonth));
                }
            }
        }

        public string SelectedEndMonth
        {
            get => _selectedEndMonth;
            set
            {
                if (_selectedEndMonth != value)
                {
                    _selectedEndMonth = value;
                    RaisePropertyChanged(nameof(SelectedEndMonth));
                }
            }
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            // The launch is tracked every time the page appears, not once per instance.
            SendEvent();
        }

        void SendEvent()
        {
            _tracker.PageLaunched(this);
        }

        #region commands

        public ICommand OneYearCommand
        {
            get
            {
                // The command is created on first access and then cached, so bindings always
                // receive the same instance.
                return _oneYearCommand ??
                       (_oneYearCommand = new ExclusiveCommand(() =>
                       {
                           CurrentAttestationPeriodType = AttestationPeriodType.ONE_YEAR;
                       }));
            }
        }

        public ICommand PeriodCommand
        {
            get
            {
                return _periodCommand ??
                       (_periodCommand = new ExclusiveCommand(() =>
                       {
                           CurrentAttestationPeriodType = AttestationPeriodType.PERIOD;
                       }));
            }
        }

        /// <summary>
        /// Returns the first day of the labelled month. With endOfMonth set, it moves forward one
        /// month and back one day, so a February label gives the 28th or 29th.
        /// </summary>
        private static DateTime ParsePeriodItem(string periodString, bool endOfMonth = false)
        {
            var date = DateTime.ParseExact(periodString, "MMMM yyyy", CultureInfo.CurrentCulture);
            if (endOfMonth)
            {
                date = date.AddMonths(1).AddDays(-1);
            }
            return date;
        }

        /// <summary>
        /// NOT_INIT fails without showing any message. ONE_YEAR always passes. PERIOD is checked
        /// through ValidatePeriod.
        /// </summary>
        private bool Validate()
        {
            if (CurrentAttestationPeriodType == AttestationPeriodType.NOT_INIT)
            {
                return false;
            }

            if (CurrentAttestationPeriodType == AttestationPeriodType.PERIOD)
            {
                var startMonth = ParsePeriodItem(SelectedStartMonth);
                var endMonth = ParsePeriodItem(SelectedEndMonth);
                if (!ValidatePeriod(startMonth, endMonth))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Rejects a start after the end, then rejects a range that spans two years. For example,
        /// December of one year to January of the next shows the within-one-year message, even
        /// though the order is correct.
        /// </summary>
        private bool ValidatePeriod(DateTime startMonth, DateTime endMonth)
        {
            if (startMonth > endMonth)
            {
                ShowMessage(AppResources.AttestationsWithPeriodNotGoodDateOrder);
                return false;
            }
            if (startMonth.Year != endMonth.Year)
            {
                ShowMessage(AppResources.AttestationsWithholdingTaxNotWithinOneYearErrorMessage);
                return false;
            }
            return true;
        }

        private void ShowMessage(string message)
        {
            // Both validation errors use the same popup title and an OK button.
            _dialogManager.ShowMessage(message, AppResources.AttestationsWithPeriodNotSelectedPopupTitle, AppResources.ButtonOK);
        }

        /// <summary>
        /// Writes the period as yyyy-MM-dd strings into the inherited Attestation. It runs only
        /// after Validate has passed, so NOT_INIT falls through and leaves the dates unchanged.
        /// </summary>
        private void UpdateAttestationData()
        {
            switch (CurrentAttestationPeriodType)
            {
                case AttestationPeriodType.ONE_YEAR:
                    Attestation.StartPeriod = YearSelected + "-01-01";
                    // If the selected year is the current one, the period ends today. Any other
                    // year ends on 31 December.
                    Attestation.EndPeriod = (CurrentYear.ToString() == YearSelected) ? $"{DateTime.Now:yyyy-MM-dd}" : YearSelected + "-12-31";
                    break;

                case AttestationPeriodType.PERIOD:
                    // start date
                    var startMonth = ParsePeriodItem(SelectedStartMonth);
                    Attestation.StartPeriod = $"{startMonth:yyyy-MM-dd}";
                    // end date
                    var endMonth = ParsePeriodItem(SelectedEndMonth, true);
                    // If the end month is the current month, the end date is pulled back from the
                    // month's last day to today.
                    if (endMonth.Year == DateTime.Now.Year && endMonth.Month == DateTime.Now.Month)
                    {
                        endMonth = DateTime.Now;
                    }
                    Attestation.EndPeriod = $"{endMonth:yyyy-MM-dd}";
                    break;
            }
        }

        public ExclusiveCommand GetAttestationPdfCommand
        {
            get
            {
                return _getAttestationPdfCommand ??
                       (_getAttestationPdfCommand = new ExclusiveCommand(async () =>
                       {
                           // Tracking and download happen only after validation. An invalid choice
                           // has already shown its message, or silently stopped if the choice is
                           // NOT_INIT.
                           if (Validate())
                           {
                               UpdateAttestationData();
                               _tracker.PdfButtonClicked(this);
                               await DownloadPdf();
                           }
                       }));
            }
        }

        /// <summary>
        /// These values are read from the clock service on every access, not stored.
        /// </summary>
        public int CurrentYear => _withHoldingTaxClockService.GetCurrentYear();

        private int StartYear => _withHoldingTaxClockService.GetStartYear();

        public ExclusiveCommand GetAttestationPostCommand
        {
            get
            {
                return _getAttestationPostCommand ??
                       (_getAttestationPostCommand = new ExclusiveCommand(async () =>
                       {
                           if (Validate())
                           {
                               UpdateAttestationData();
                               // The post button is tracked only when the callback reports that
                               // the user confirmed the send.
                               await SendAttestationByPost((confirm) =>
                               {
                                   if (confirm)
                                       _tracker.PostButtonClicked(this);
                               });
                           }
                       }));
            }
        }

        public override Task GoBack()
        {
            // The tracker records the go-back before the base class performs the navigation.
            _tracker.GoBackButtonClicked(this);
            return base.GoBack();
        }

        #endregion
    }
}
