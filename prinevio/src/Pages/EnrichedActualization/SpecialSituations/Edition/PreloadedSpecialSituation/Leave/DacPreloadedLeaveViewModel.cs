/*
 * View model for a preloaded maternity or sick leave, built on the shared preloaded special
 * situation base. Leave is that situation's detail read as SickAndBirthAnswerDetail, and its Type
 * selects the subtitle, the start date label, whether the end date is shown and the headband text.
 * Launching the page, going back and toggling contestation are tracked with that type.
 * Uncontesting is refused with a popup when the statement does not allow it.
 */
using System.Threading.Tasks;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.SickAndBirth;
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.EnrichedActualization.Utils;
using prinevio.Sources.Res;
using prinevio.Sources.Services.EnrichedActualization.Popups;
using prinevio.Sources.Services.Authenticated;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.PreloadedSpecialSituation.Leave
{
    public class DacPreloadedLeaveViewModel : DacPreloadedSpecialSituationViewModel<ISickAndBirthStatement,
        SickAndBirthAnswerDetail>, IDacPreloadedLeaveViewModel
    {
        private readonly IEnrichedActualizationPopupService _popupService;
        private readonly IDacPreloadedLeavePageTracker _tracker;

        public DacPreloadedLeaveViewModel(ISessionManager session, ILoginNavigationService navigationService,
            IEnrichedActualizationPopupService popupService,  IDacPreloadedLeavePageTracker tracker)
            : base(session, navigationService, popupService)
        {
            _popupService = popupService;
            _tracker = tracker;
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            _tracker.PageLaunched(Leave.Type);
        }

        public override Task GoBack()
        {
            // The event is tracked before the base navigation runs.
            _tracker.GoBackClicked(Leave.Type);
            return base.GoBack();
        }

        protected override void UpdatePage()
        {
            // The headband text depends on both the leave type and the contested state, and it is
            // set before the base update runs.
            HeadbandPreloadedText = PreloadedHelper.GetSickAndBirthHeadbandPreloadedViewText(Leave.Type, PreloadedSpecialSituation.IsContested);
            base.UpdatePage();
        }

        /// <summary>
        /// Any type not listed here produces an empty subtitle.
        /// </summary>
        private string BuildSubTitle(SickAndBirthAnswerDetailType type)
        {
            switch (type)
            {
                case SickAndBirthAnswerDetailType.MaternityLeave:
                    return AppResources.EnrichedActualizationMaternityLeaveSubTitle;
                case SickAndBirthAnswerDetailType.SickLeaveFemale:
                    return AppResources.EnrichedActualizationSickLeavePageSubTitle;
                case SickAndBirthAnswerDetailType.SickLeaveMale:
                    return AppResources.EnrichedActualisationSickLeaveMalePageSubTitle;
                default:
                    return string.Empty;
            }
        }

        protected override async Task ContestOrUncontestPreloadedSpecialSituation()
        {
            // Only the uncontest direction is checked: a contested leave the statement will not
            // let go gets a popup and is not passed to the base. Contesting always goes to the
            // base.
            if (PreloadedSpecialSituation.IsContested && !Statement.CanUncontestPreloadedLeave(PreloadedSpecialSituation))
            {
                await _popupService.ShowCannotUncontestMaternityLeavePopup();
            }
            else
            {
                await base.ContestOrUncontestPreloadedSpecialSituation();
            }
        }

        protected override async Task ToggleIsContested()
        {
            // The tracker receives the state from before the toggle, which is why it maps
            // contested=true to the uncontested key.
            _tracker.ContestOrUncontestButtonClicked(Leave.Type, PreloadedSpecialSituation.IsContested);
            await base.ToggleIsContested();
        }

        protected override string ContestationPopupTitle => AppResources.DacSpecialSituationsLeaveContestationPopupTitle;
        protected override string ContestationPopupMessage => AppResources.DacSpecialSituationsLeaveContestationPopupMessage;
        protected override string ContestationPopupMainActionLabel => AppResources.DacSpecialSituationsLeaveContestationPopupMainActionLabel;

        public SickAndBirthAnswerDetail Leave => PreloadedSpecialSituation.SpecialSituation as SickAndBirthAnswerDetail;
        public string SubTitle => BuildSubTitle(Leave.Type);

        /// <summary>
        /// Maternity leave uses the generic situation start date label, and the other types use the
        /// sick and paternity leave label.
        /// </summary>
        public string StartDateLabel => Leave.Type == SickAndBirthAnswerDetailType.MaternityLeave
            ? AppResources.EnrichedActualizationSituationStartDateFieldLabel
            : AppResources.EnrichedActualizationSickAndPaternityLeaveStartDateLabel;

        /// <summary>
        /// The end date is shown for every leave type except maternity leave.
        /// </summary>
        public bool IsEndDateVisible => Leave.Type != SickAndBirthAnswerDetailType.MaternityLeave;
    }
}
