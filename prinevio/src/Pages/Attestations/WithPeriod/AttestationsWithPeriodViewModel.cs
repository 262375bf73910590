/*
 * View model for choosing the period of an attestation and then getting it as a PDF or by post. At
 * construction it builds twelve month names for the current culture and a list of 24 "Month year"
 * labels that ends at the current month, and selects that newest month in all three pickers. Four
 * commands only set CurrentAttestationPeriodType. The PDF and post commands then validate the
 * choice, write yyyyMM periods and the matching AttestationType onto the shared Attestation, and
 * call the base download or send. The tracker records page launch, PDF, confirmed post and
 * go-back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SeldeTo.Core.ActionsManager;
using SeldeTo.Analytics;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Pdf;
using NormeZo.Dialogs;
using prinevio.Sources.Model.Attestations;
using prinevio.Sources.Model.Attestations.Enum;
using System.Windows.Input;
using NormeZo.Utils.Commands;
using NormeZo.Utils.Extensions.Strings;

namespace prinevio.Sources.Pages.Attestations.WithPeriod
{
    public class AttestationsWithPeriodViewModel : AttestationsViewModelBase
    {
        public AttestationsWithPeriodViewModel(ISessionManager session, ILoginNavigationService navigationService, AttestationsWithPeriodPageTracker tracker, IDialogManager dialogManager, IAttestations model, IPdfHelper pdfHelper, IModalActionsManager modalActionManager, NormeZo.Forms.Extras.DeviceProxies.IDeviceProxyService deviceProxy, AttestationsOpenPdfTracker pdfTracker)
            : base(session, navigationService, dialogManager, model, pdfHelper, modalActionManager, deviceProxy, pdfTracker)
        {
            _tracker = tracker;

            // InitMonths fills _periodItems newest first, and Reverse makes it oldest first, so
            // the current month ends up last. InitField selects that last entry, so it must run
            // after both steps or nothing would be selected.
            InitMonths();

            _periodItems.Reverse();

            InitField();
        }

        private string _currentStartPeriodMonthSelected;

        private string _currentEndPeriodMonthSelected;

        private string _currentOneMonthPeriodMonthSelected;

        /// <summary>
        /// Holds the month names, with January at index 0. PeriodWithDigit turns a label back into
        /// a month number by its position here.
        /// </summary>
        private readonly List<string> _months = new List<string>();

        private AttestationPeriodType _currentAttestationPeriodType;

        private readonly AttestationsWithPeriodPageTracker _tracker;

        private ExclusiveCommand _lastPaymentCommand;

        private ExclusiveCommand _lastYearCommand;

        private ExclusiveCommand _oneMonthCommand;

        private ExclusiveCommand _periodPaymentCommand;

        private ExclusiveCommand _getAttestationPdfCommand;
        private ExclusiveCommand _getAttestationPostCommand;

        /// <summary>
        /// Holds labels such as "&lt;Month&gt; &lt;year&gt;". MonthItems returns this same list
        /// instance, not a copy.
        /// </summary>
        private readonly List<string> _periodItems = new List<string>();

        public AttestationPeriodType CurrentAttestationPeriodType
        {
            get
            {
                return _currentAttestationPeriodType;
            }
            set
            {
                // This setter only notifies HasPeriodChoice; bindings on
                // CurrentAttestationPeriodType itself get no change event from it.
                _currentAttestationPeriodType = value;
                RaisePropertyChanged(() => HasPeriodChoice);
            }
        }
        public bool HasPeriodChoice
        {
            get
            {
                // Stays false until one of the four period commands has run, and becomes false
                // again after InitField.
                return (CurrentAttestationPeriodType != AttestationPeriodType.NOT_INIT);
            }
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            // Reports a page launch on every appearance, not only the first.
            SendEvent();
        }

        /// <summary>
        /// Resets the period type to NOT_INIT and points the start, end and one-month pickers at
        /// the newest label. The Count check leaves the selections untouched if the list is empty.
        /// </summary>
        public void InitField()
        {
            CurrentAttestationPeriodType = AttestationPeriodType.NOT_INIT;

            if (_periodItems.Count > 0)
            {
                StartMonthItemSelected = _periodItems[_periodItems.Count - 1];
                EndMonthItemSelected = StartMonthItemSelected;
                OneMonthPeriodMonthSelected = StartMonthItemSelected;
                RaisePropertyChanged(() => MonthItems);
            }
        }

        private void SendEvent()
        {
            _tracker.PageLaunched(this);
        }

        private void InitMonths()
        {
            // Uses local time, and the MMMM format gives month names in the current culture before
            // each is capitalised.
            DateTime now = DateTime.Now;
            int year = now.Year;
            int month = now.Month;

            _months.Add(string.Format("{0:MMMM}", new DateTime(year, 1, 1)).CapitalizeFirst());
            _months.Add(string.Format("{0:MMMM}", new DateTime(year, 2, 1)).CapitalizeFirst());
            _months.Add(string.Format("{0:MMMM}", new DateTime(year, 3, 1)).CapitalizeFirst());
            _months.Add(string.Format("{0:MMMM}", new DateTime(year, 4, 1)).CapitalizeFirst());
            _months.Add(string.Format("{0:MMMM}", new DateTime(year, 5, 1)).CapitalizeFirst());
            _months.Add(string.Format("{0:MMMM}", new DateTime(year, 6, 1)).CapitalizeFirst());
            _months.Add(string.Format("{0:MMMM}", new DateTime(year, 7, 1)).CapitalizeFirst());
            _months.Add(string.Format("{0:MMMM}", new DateTime(year, 8, 1)).CapitalizeFirst());
            _months.Add(string.Format("{0:MMMM}", new DateTime(year, 9, 1)).CapitalizeFirst());
            _months.Add(string.Format("{0:MMMM}", new DateTime(year, 10, 1)).CapitalizeFirst());
            _months.Add(string.Format("{0:MMMM}", new DateTime(year, 11, 1)).CapitalizeFirst());
            _months.Add(string.Format("{0:MMMM}", new DateTime(year, 12, 1)).CapitalizeFirst());

            // Caps the list at 24 labels. For example, in March 2024 the current year adds March
            // to January (3 labels), 2023 adds all 12, and 2022 adds December back to April (9).
            // The cap is always reached, because three years hold at least 25 months.
            int limitNumberDate = 24;

            for (int i = year; i >= year - 2; i--)
            {
                for (int j = month; j > 0 && limitNumberDate > 0; j--, limitNumberDate--)
                {
                    _periodItems.Add(_months[j - 1] + " " + i.ToString());
                }
                // Only the current year starts at the current month; each earlier year starts
                // again from December.
                month = 12;
            }
        }

        public List<string> MonthItems
        {
            get
            {
                return _periodItems;
            }
        }

        public string StartMonthItemSelected
        {
            get
            {
                return _currentStartPeriodMonthSelected;
            }
            set
            {
                _currentStartPeriodMonthSelected = value;
                RaisePropertyChanged(() => StartMonthItemSelected);
            }
        }

        public string EndMonthItemSelected
        {
            get
            {
                return _currentEndPeriodMonthSelected;
            }
            set
            {
                _currentEndPeriodMonthSelected = value;
                RaisePropertyChanged(() => EndMonthItemSelected);
            }
        }

        public string OneMonthPeriodMonthSelected
        {
            get
            {
                return _currentOneMonthPeriodMonthSelected;
            }
            set
            {
                _currentOneMonthPeriodMonthSelected = value;
                RaisePropertyChanged(() => OneMonthPeriodMonthSelected);
            }
        }

        public ICommand LastPaymentCommand
        {
            get
            {
                // Each command is created the first time it is read and reused after that. The
                // period commands change only the type; nothing is sent until the PDF or post
                // command runs.
                return _lastPaymentCommand ?? (_lastPaymentCommand = new ExclusiveCommand(() =>
                {
                    CurrentAttestationPeriodType = AttestationPeriodType.LATEST_PAYMENT;
                }));
            }
        }

        public ICommand LastYearCommand
        {
            get
            {
                return _lastYearCommand ?? (_lastYearCommand = new ExclusiveCommand(() =>
                {
                    CurrentAttestationPeriodType = AttestationPeriodType.LATEST_YEAR;
                }));
            }
        }

        public ICommand OneMonthCommand
        {
            get
            {
                return _oneMonthCommand ?? (_oneMonthCommand = new ExclusiveCommand(() =>
                {
                    CurrentAttestationPeriodType = AttestationPeriodType.ONE_MONTH;
                }));
            }
        }

        public ICommand periodPaymentCommand
        {
            get
            {
                return _periodPaymentCommand ?? (_periodPaymentCommand = new ExclusiveCommand(() =>
                {
                    CurrentAttestationPeriodType = AttestationPeriodType.PERIOD;
                }));
            }
        }

        /// <summary>
        /// Returns false if no period type was chosen. For PERIOD, it also returns false and shows
        /// a dialog when the start month comes after the end month. The same start and end month is
        /// accepted.
        /// </summary>
        public bool Validate()
        {
            if (CurrentAttestationPeriodType == AttestationPeriodType.NOT_INIT)
                return false;

            if (CurrentAttestationPeriodType == AttestationPeriodType.PERIOD)
            {
                // Compares the yyyyMM forms as integers. For example, a start of "202403" is
                // greater than an end of "202401", so the order message is shown.
                if (Int32.Parse(this.PeriodWithDigit(StartMonthItemSelected)) > Int32.Parse(this.PeriodWithDigit(EndMonthItemSelected)))
                {
                    _dialogManager.ShowMessage(AppResources.AttestationsWithPeriodNotGoodDateOrder, AppResources.AttestationsWithPeriodNotSelectedPopupTitle, AppResources.ButtonOK, () => { });
                    return false;
                }
            }


            return true;
        }

        private void UpdateAttestationData()
        {
            // There is no NOT_INIT case, but both callers run this only after Validate has
            // rejected NOT_INIT. LATEST_PAYMENT and LATEST_YEAR clear both periods, ONE_MONTH
            // fills only StartPeriod, and PERIOD fills both.
            switch (CurrentAttestationPeriodType)
            {
	            case AttestationPeriodType.LATEST_PAYMENT:
	                this.UpdateAttestationType(true);
	                Attestation.StartPeriod = string.Empty;
	                Attestation.EndPeriod = string.Empty;
	                break;
	            case AttestationPeriodType.LATEST_YEAR:
	                this.UpdateAttestationType(false);
	                Attestation.StartPeriod = string.Empty;
	                Attestation.EndPeriod = string.Empty;
	                break;
	            case AttestationPeriodType.ONE_MONTH:
	                this.UpdateAttestationType(false);
	                Attestation.StartPeriod = this.PeriodWithDigit(OneMonthPeriodMonthSelected);
	                Attestation.EndPeriod = string.Empty;
	                break;
	            case AttestationPeriodType.PERIOD:
	                this.UpdateAttestationType(false);
	                Attestation.StartPeriod = this.PeriodWithDigit(StartMonthItemSelected);
	                Attestation.EndPeriod = this.PeriodWithDigit(EndMonthItemSelected);
	            break;
            }
        }

        /// <summary>
        /// Splits a label on spaces and returns the year followed by the month as two digits. For
        /// example, with January at index 0, "March 2024" gives index 2 plus 1, padded to "03", so
        /// the result is "202403". A first word not found in _months gives index -1, which becomes
        /// month "00".
        /// </summary>
        private string PeriodWithDigit(string periodString)
        {
            var tab = periodString.Split(' ').ToList();
            string month = (_months.IndexOf(tab[0]) + 1).ToString();
            month = (month.Length > 1) ? month : "0" + month;
            return tab[1] + month;
        }

        /// <summary>
        /// Only switches between PAYMENT and LAST_PAYMENT. Any other type, such as
        /// COMPENSATION_PERIOD, is left as it is.
        /// </summary>
        private void UpdateAttestationType(bool isLastPayment)
        {
            if (isLastPayment && Attestation.AttestationType == AttestationType.PAYMENT)
            {
                Attestation.AttestationType = AttestationType.LAST_PAYMENT;
            }
            else if (!isLastPayment && Attestation.AttestationType == AttestationType.LAST_PAYMENT)
            {
                Attestation.AttestationType = AttestationType.PAYMENT;
            }
        }

        private void UpdateAttestationTitle()
        {
            // For types other than these two, TitlePage keeps its previous value.
            if (Attestation.AttestationType == AttestationType.PAYMENT || Attestation.AttestationType == AttestationType.LAST_PAYMENT)
            {
                TitlePage = AppResources.AttestationsWithPeriodPaymentTitle;
            }
            else if (Attestation.AttestationType == AttestationType.COMPENSATION_PERIOD)
            {
                TitlePage = AppResources.AttestationsWithPeriodCompensationTitle;
            }
            // TitlePage is a plain auto-property, so bindings only see its new value through this
            // explicit notification.
            RaisePropertyChanged(() => TitlePage);
        }

        public bool CurrentPageIsCompensationPeriod
        {
            get
            {
                return Attestation.AttestationType == AttestationType.COMPENSATION_PERIOD;
            }
        }

        public string TitlePage { get; set; }

        public override void UpdateScreen()
        {
            base.UpdateScreen();
            // Runs after the base update, so the title reflects Attestation as the base left it.
            this.UpdateAttestationTitle();
        }



        public ExclusiveCommand GetAttestationPdfCommand
        {
            get
            {
                return _getAttestationPdfCommand ?? (_getAttestationPdfCommand = new ExclusiveCommand(async () =>
                 {
                     if (Validate())
                     {
                         // The period and type are written onto Attestation before the PDF is
                         // requested. The click is tracked only when validation passes.
                         this.UpdateAttestationData();
                         _tracker.PdfButtonClicked(this);
                         await DownloadPdf();
                     }
                 }));
            }
        }
        public ExclusiveCommand GetAttestationPostCommand
        {
            get
            {
                return _getAttestationPostCommand ?? (_getAttestationPostCommand = new ExclusiveCommand(async () =>
                {
                    if (Validate())
                    {
                        this.UpdateAttestationData();
                        // The period data is written before the send is started. The post click is
                        // tracked only when the callback reports true, so a send reported as false
                        // is not counted.
                        await this.SendAttestationByPost((confirm) =>
                        {
                            if (confirm)
                            {
                                _tracker.PostButtonClicked(this);
                            }
                        });
                    }
                }));
            }
        }

        public override System.Threading.Tasks.Task GoBack()
        {
            // The click is tracked before base navigation runs.
            _tracker.GoBackButtonClicked(this);
            return base.GoBack();
        }
    }
}
