/*
 * Tags a detail page that serves more than one question, so the screen and help tags are chosen
 * when the event fires rather than fixed at registration. Initialize registers both handlers with
 * the facade for the view model type. Each handler compares the view model's question with two
 * resource labels, picks the internship or sick-leave tag that matches, and sends it only when a
 * match was found.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Model.StatusUpdate.Declaration.Events;
using prinevio.Sources.Pages.StatusUpdate.Detail;
using prinevio.Sources.Pages.StatusUpdate.Detail.TimePeriod;
using prinevio.Sources.Res;

namespace prinevio.Sources.Analytics.StatusUpdate.Detail.TimePeriod
{
    /// <summary>
    /// Xiti event analytics configurer for StatusUpdate detail time period item.
    /// </summary>
    public class XitiStatusUpdateTimePeriodDetailAnalyticsConfigurer
    {
        internal static readonly string AJOUT_PERIODE_STAGE = Screens.Name("Actu_avec_evenement", "Formulaire", "Ajout_periode_stage");

        internal static readonly string AJOUT_MALADIE = Screens.Name("Actu_avec_evenement", "Formulaire", "Ajout_maladie");

        internal static readonly ActionTag CLIC_POPUP_AIDE_STAGE = Tags.Name("Actu_avec_evenement", "Formulaire", "Popup_Aide_Stage").Navigation();

        internal static readonly ActionTag CLIC_POPUP_AIDE_MALADIE = Tags.Name("Actu_avec_evenement", "Formulaire", "Popup_Aide_Maladie").Navigation();

        private readonly IAtInternetFacade _facade;

        /// <summary>
        /// Creates a new <see cref="XitiStatusUpdateTimePeriodDetailAnalyticsConfigurer"/>
        /// </summary>
        /// <param name="facade">The AtInternet facade.</param>
        public XitiStatusUpdateTimePeriodDetailAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            Initialize();
        }

        private void Initialize()
        {
            // The generic overloads hand the view model to a handler instead of tagging a preset
            // value, which lets the tag depend on the question shown.
            _facade.RegisterScreen<StatusUpdateTimePeriodDetailViewModel>(
                "StatusUpdateTimePeriodDetailPageTracker.pageLaunched", HandlePageLaunched);

            _facade.RegisterEvent<StatusUpdateTimePeriodDetailViewModel>(
                "StatusUpdateTimePeriodDetailPageTracker.helpButtonClicked", HandleHelpButtonClicked);
        }

        /// <summary>
        /// Handles the VM pageLaunched event.
        /// </summary>
        /// <param name="vm">The VM.</param>
        public void HandlePageLaunched(StatusUpdateDetailViewModelBase<TimePeriodDeclarationEvent> vm)
        {
            // An empty string means "no match"; the IsNullOrWhiteSpace check below relies on it.
            string screen = "";
            // A missing QuestionSource or Question leaves screen empty, so nothing is tagged.
            if (vm.QuestionSource != null && vm.QuestionSource.Question != null)
            {
                // The question is matched by equality with the localized resource labels. A
                // question equal to neither label, for example any third question, leaves screen
                // empty.
                if (vm.QuestionSource.Question.Equals(AppResources.StatusUpdateInternshipPeriodQuestionLabel))
                {
                    screen = AJOUT_PERIODE_STAGE;
                }
                else if (vm.QuestionSource.Question.Equals(AppResources.StatusUpdateSickLeaveQuestionLabel))
                {
                    screen = AJOUT_MALADIE;
                }
            }

            if (!string.IsNullOrWhiteSpace(screen))
            {
                _facade.TagPage(screen);
            }
        }

        /// <summary>
        /// Handles the VM helpButtonClicked event.
        /// </summary>
        /// <param name="vm">The VM.</param>
        public void HandleHelpButtonClicked(StatusUpdateDetailViewModelBase<TimePeriodDeclarationEvent> vm)
        {
            // ActionTag.Default serves as the "no match" value, and the check below tests for it.
            ActionTag tag = ActionTag.Default;
            if (vm.QuestionSource != null && vm.QuestionSource.Question != null)
            {
                if (vm.QuestionSource.Question.Equals(AppResources.StatusUpdateInternshipPeriodQuestionLabel))
                {
                    tag = CLIC_POPUP_AIDE_STAGE;
                }
                else if (vm.QuestionSource.Question.Equals(AppResources.StatusUpdateSickLeaveQuestionLabel))
                {
                    tag = CLIC_POPUP_AIDE_MALADIE;
                }
            }

            // Skips tagging when neither label matched, mirroring the empty-screen check in
            // HandlePageLaunched.
            if (!tag.Equals(ActionTag.Default))
            {
                _facade.TagAction(tag);
            }
        }
    }
}
