/*
 * Lets the user edit a job-search attribute whose answer is a date period, through a page and its
 * view model. The page gets the view model from the dependency resolver and initializes it with
 * the page configuration before building its XAML. It disposes the calendar when its listeners are
 * removed. The view model keeps the answer's DateBegin and DateEnd in step with a
 * CalendarViewPeriod: Init builds the period from the answer, and each new SelectedPeriod writes
 * its dates back to the answer. A default DateBegin stands for no chosen period and fails the
 * required-field check.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms.Xaml;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;
using prinevio.Sources.Model.EnrichedActualization.JobSearch;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Component.Calendar;
using prinevio.Sources.Pages.Component.PopupPages;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.EnrichedActualization.Popups;
using NormeZo.DI;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeEdition.Period
{
    public partial class DacMyJobSearchAttributePeriodPage : DacMyJobSearchAttributePage
    {
        DacMyJobSearchAttributePeriodViewModel Vm => Vm<DacMyJobSearchAttributePeriodViewModel>();

        public DacMyJobSearchAttributePeriodPage(AttributeEditionPageConfiguration<IPeriodAnswerDetailAttribute> pageConfig) : base(
            DependencyResolver.Current.Resolve<DacMyJobSearchAttributePeriodViewModel>()
        )
        {
            // Init runs before InitializeComponent, so the view model's month and period are
            // already set when the XAML is built.
            Vm.Init(pageConfig);
            InitializeComponent();
        }

        public override void RemoveListenersOnDispose()
        {
            base.RemoveListenersOnDispose();
            // The calendar control from the XAML is disposed after the base listeners are removed.
            Calendar.Dispose();
        }
    }

    public class DacMyJobSearchAttributePeriodViewModel :
        DacMyJobSearchAttributeViewModel<IPeriodReferentialAttribute, IPeriodAnswerDetailAttribute>
    {
        readonly IEnrichedActualizationModel _dacModel;
        readonly IPopupPageManager _popupPageManager;

        /// <summary>
        /// Set once in Init from the current declaration's period start date.
        /// </summary>
        public DateTime SelectableMonth
        {
            get;
            private set;
        }

        CalendarViewPeriod _selectedPeriod;

        public CalendarViewPeriod SelectedPeriod
        {
            get
            {
                return _selectedPeriod;
            }

            set
            {
                // Assigning an equal period neither rewrites the answer nor raises a notification.
                // The answer is updated before the notification, so listeners see the new dates.
                if (!Equals(_selectedPeriod, value)) {
                    _selectedPeriod = value;
                    OnSelectedPeriodChanged();
                    RaisePropertyChanged(nameof(SelectedPeriod));
                }
            }
        }

        public DacMyJobSearchAttributePeriodViewModel(ISessionManager session,
                                                      ILoginNavigationService navigationService,
                                                      IJobSearchContext jobSearchContext,
                                                      IEnrichedActualizationPopupService popupService,
                                                      IPopupPageManager popupPageManager,
                                                      IDacMyJobSearchAttributePageTracker tracker,
                                                      IEnrichedActualizationModel dacModel)
            : base(session, navigationService, jobSearchContext, popupService, popupPageManager, tracker)
        {
            _dacModel = dacModel;
            _popupPageManager = popupPageManager;
        }

        public override void Init(AttributeEditionPageConfiguration<IPeriodAnswerDetailAttribute> config)
        {
            base.Init(config);
            SelectableMonth = _dacModel.CurrentDeclaration.DeclarationPeriodStartDate;
            // Starting from a null period, a built null changes nothing. A built period goes
            // through the setter and copies its dates back onto Answer.
            SelectedPeriod = BuildCalendarViewPeriod();
        }

        protected override Task CustomGoBack()
        {
            // Normal back navigation is used unless the period is required and this is the first
            // answer attribute; in that case the popup is dismissed instead.
            if (!Referential.IsPeriodRequired || !IsFirstAnswerAttribute) {
                return base.CustomGoBack();
            }
            return _popupPageManager.Dismiss();
        }

        protected override string GetRequiredFieldsErrorPopupMessage()
        {
            return AppResources.DacPeriodAttributeRequiredFieldPopupText;
        }

        protected override string GetRequiredFieldsErrorPopupTitle()
        {
            return AppResources.DacPeriodAttributeRequiredFieldPopupTitle;
        }

        protected override bool CheckRequiredFields()
        {
            // Only DateBegin is required. DateEnd may stay null, which gives a single-date period.
            return Answer.DateBegin != default(DateTime);
        }

        protected override IPeriodAnswerDetailAttribute CreateDefaultAnswer()
        {
            // The default DateBegin makes CheckRequiredFields fail until a period is chosen.
            return new PeriodAnswerDetailAttribute(default(DateTime), null, null);
        }

        CalendarViewPeriod BuildCalendarViewPeriod()
        {
            // With DateBegin 3 March and no DateEnd, the result is a single-date period; with
            // DateEnd 10 March, it is a two-date period; with an unset DateBegin, it is null.
            if (Answer.DateBegin == default(DateTime)) {
                return null;
            }
            if (Answer.DateEnd.HasValue) {
                return new CalendarViewPeriod(Answer.DateBegin, Answer.DateEnd.Value);
            }
            return new CalendarViewPeriod(Answer.DateBegin);
        }

        void OnSelectedPeriodChanged()
        {
            // Clearing the selection returns both dates to their unset markers, which is the same
            // state as CreateDefaultAnswer.
            if (SelectedPeriod == null) {
                Answer.DateBegin = default(DateTime);
                Answer.DateEnd = null;
            } else {
                Answer.DateBegin = SelectedPeriod.StartDate;
                Answer.DateEnd = SelectedPeriod.EndDate;
            }
        }
    }
}
