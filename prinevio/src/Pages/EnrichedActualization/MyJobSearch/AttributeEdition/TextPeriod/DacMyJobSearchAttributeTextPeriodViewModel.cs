/*
 * Edits an attribute answer that pairs free text with an optional calendar period. Init runs the
 * base setup first so Answer exists, records the declaration's start date as the selectable month,
 * and builds the selected period from the answer's stored dates. From then on, SelectedPeriod is
 * the way the calendar edits dates. Each real change to it is copied back into Answer.DateBegin
 * and DateEnd before PropertyChanged is raised. Whether the referential marks the period as
 * required decides three things: what validation demands, which error message is shown, and
 * whether going back dismisses the popup.
 */
using System;
using System.Threading.Tasks;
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

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeEdition.TextPeriod
{
    public class DacMyJobSearchAttributeTextPeriodViewModel : DacMyJobSearchAttributeViewModel<ITextPeriodReferentialAttribute, ITextPeriodAnswerDetailAttribute>
    {
        private readonly IEnrichedActualizationModel _dacModel;

        private readonly IPopupPageManager _popupPageManager;

        public DacMyJobSearchAttributeTextPeriodViewModel(
            ISessionManager session,
            ILoginNavigationService navigationService,
            IEnrichedActualizationModel dacModel,
            IJobSearchContext jobSearchContext,
            IEnrichedActualizationPopupService popupService,
            IPopupPageManager popupPageManager,
            IDacMyJobSearchAttributePageTracker tracker) : base(session, navigationService, jobSearchContext, popupService, popupPageManager, tracker)
        {
            _dacModel = dacModel;
            _popupPageManager = popupPageManager;
        }

        /// <summary>
        /// Set once from the current declaration's period start during Init. Bindings cannot change
        /// it because the setter is private.
        /// </summary>
        public DateTime SelectableMonth { get; private set; }

        private CalendarViewPeriod _selectedPeriod;
        public CalendarViewPeriod SelectedPeriod
        {
            get => _selectedPeriod;
            set
            {
                // The Equals guard skips both the write-back and the notification when the value
                // is unchanged. In Init, for an answer with no dates, null is compared with null,
                // so nothing happens.
                if (!Equals(_selectedPeriod, value))
                {
                    _selectedPeriod = value;

                    OnSelectedPeriodChanged();

                    RaisePropertyChanged(nameof(SelectedPeriod));
                }
            }
        }

        public override void Init(AttributeEditionPageConfiguration<ITextPeriodAnswerDetailAttribute> config)
        {
            base.Init(config);

            // base.Init must run first because BuildCalendarViewPeriod reads Answer, which the
            // base setup provides.
            SelectableMonth = _dacModel.CurrentDeclaration.DeclarationPeriodStartDate;

            SelectedPeriod = BuildCalendarViewPeriod();
        }

        protected override Task CustomGoBack()
        {
            // Only in this case (period required and first answer attribute) does going back
            // dismiss the popup instead of taking the base route.
            if (Referential.IsPeriodRequired && IsFirstAnswerAttribute)
            {
                return _popupPageManager.Dismiss();
            }

            return base.CustomGoBack();
        }

        protected override ITextPeriodAnswerDetailAttribute CreateDefaultAnswer()
        {
            return new TextPeriodAnswerDetailAttribute
            {
                Text = string.Empty
            };
        }

        /// <summary>
        /// The rules, traced case by case. With a required period, DateBegin must be set whatever
        /// the text is. Otherwise, text of "  " trims to "" and then needs DateBegin, while any
        /// non-empty text passes even with no dates.
        /// </summary>
        protected override bool CheckRequiredFields()
        {
            if (Answer.Text != null)
            {
                Answer.Text = Answer.Text.Trim();
            }

            if (Referential.IsPeriodRequired)
            {
                return Answer.DateBegin.HasValue;
            }

            if (string.IsNullOrEmpty(Answer.Text))
            {
                return Answer.DateBegin.HasValue;
            }

            return true;
        }

        protected override string GetRequiredFieldsErrorPopupTitle()
        {
            return AppResources.DacTextPeriodAttributeRequiredFieldPopupTitle;
        }

        protected override string GetRequiredFieldsErrorPopupMessage()
        {
            // The message follows the same branch as the check, so a required period gets a
            // message about the period.
            return Referential.IsPeriodRequired
                ? AppResources.DacTextPeriodAttributeRequiredPeriodPopupMessage
                : AppResources.DacTextPeriodAttributeRequiredFieldPopupMessage;
        }

        private CalendarViewPeriod BuildCalendarViewPeriod()
        {
            if (!Answer.DateBegin.HasValue)
            {
                return null;
            }

            // A missing end date produces a single-date period. A missing start date yields null
            // no matter what DateEnd holds.
            return Answer.DateEnd.HasValue
                ? new CalendarViewPeriod(Answer.DateBegin.Value, Answer.DateEnd.Value)
                : new CalendarViewPeriod(Answer.DateBegin.Value);
        }

        private void OnSelectedPeriodChanged()
        {
            // Clearing the selection also clears both stored dates, so no stale end date survives
            // without a start.
            if (SelectedPeriod == null)
            {
                Answer.DateBegin = null;
                Answer.DateEnd = null;
            }
            else
            {
                Answer.DateBegin = SelectedPeriod.StartDate;
                Answer.DateEnd = SelectedPeriod.EndDate;
            }
        }
    }
}
