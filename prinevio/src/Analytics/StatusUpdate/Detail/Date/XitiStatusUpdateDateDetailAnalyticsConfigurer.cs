/*
 * Sends AT Internet page and help popup tags for the date detail form of the status update.
 * Several questions share this form, so both handlers find out which one it serves. They compare
 * the question text with localized resource labels for maternity leave, disability and retirement.
 * A match selects the matching screen name or action tag, while no match or a missing question
 * sends nothing. The constructor registers both handlers, keyed to
 * StatusUpdateDateDetailViewModel.
 */
using System;
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Model.StatusUpdate.Declaration.Events;
using prinevio.Sources.Pages.StatusUpdate.Detail;
using prinevio.Sources.Pages.StatusUpdate.Detail.Date;
using prinevio.Sources.Res;

namespace prinevio.Sources.Analytics.StatusUpdate.Detail.Date
{
    public class XitiStatusUpdateDateDetailAnalyticsConfigurer
    {
        private readonly IAtInternetFacade _facade;

        internal static readonly string AJOUT_PERIODE_MATERNITE = Screens.Name("Actu_avec_evenement", "Formulaire", "Ajout_periode_maternite");
        internal static readonly string AJOUT_RETRAITE = Screens.Name("Actu_avec_evenement", "Formulaire", "Ajout_retraite");
        internal static readonly string AJOUT_INVALIDITE = Screens.Name("Actu_avec_evenement", "Formulaire", "Ajout_invalidite");

        internal static readonly ActionTag CLIC_POPUP_AIDE_MATERNITE = Tags.Name("Actu_avec_evenement", "Formulaire", "Popup_Aide_Maternite").Navigation();
        internal static readonly ActionTag CLIC_POPUP_AIDE_RETRAITE = Tags.Name("Actu_avec_evenement", "Formulaire", "Popup_Aide_Retraite").Navigation();
        internal static readonly ActionTag CLIC_POPUP_AIDE_INVALIDITE = Tags.Name("Actu_avec_evenement", "Formulaire", "Popup_Aide_Invalidite").Navigation();

        public XitiStatusUpdateDateDetailAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen<StatusUpdateDateDetailViewModel>("StatusUpdateDateDetailPageTracker.pageLaunched", HandlePageLaunched);
            _facade.RegisterEvent<StatusUpdateDateDetailViewModel>("StatusUpdateDateDetailPageTracker.helpButtonClicked", HandleHelpButtonClicked);
        }

        public void HandlePageLaunched(StatusUpdateDetailViewModelBase<DateDeclarationEvent> vm)
        {
            var page = "";

            // QuestionSource and its Question must both be set. Otherwise page stays empty and
            // nothing is tagged.
            if (vm.QuestionSource != null && vm.QuestionSource.Question != null)
            {
                // The question is matched by Equals against the label in the current localized
                // resources, so the view model's text must come from those same resources to
                // match.
                if (vm.QuestionSource.Question.Equals(AppResources.StatusUpdateMaternityLeaveQuestionLabel))
                {
                    page = AJOUT_PERIODE_MATERNITE;
                }
                else if (vm.QuestionSource.Question.Equals(AppResources.StatusUpdateDisabilityQuestionLabel))
                {
                    page = AJOUT_INVALIDITE;
                }
                else if (vm.QuestionSource.Question.Equals(AppResources.StatusUpdateRetirementQuestionLabel))
                {
                    page = AJOUT_RETRAITE;
                }
            }

            // An empty page means no question matched, for example a question whose text is none
            // of the three labels.
            if (!string.IsNullOrWhiteSpace(page))
            {
                _facade.TagPage(page);
            }
        }

        public void HandleHelpButtonClicked(StatusUpdateDetailViewModelBase<DateDeclarationEvent> vm)
        {
            // ActionTag.Default marks that no question matched, and it is never sent.
            var action = ActionTag.Default;

            if (vm.QuestionSource != null && vm.QuestionSource.Question != null)
            {
                // The order and labels here mirror HandlePageLaunched, so a question that selects
                // a screen also selects its help tag.
                if (vm.QuestionSource.Question.Equals(AppResources.StatusUpdateMaternityLeaveQuestionLabel))
                {
                    action = CLIC_POPUP_AIDE_MATERNITE;
                }
                else if (vm.QuestionSource.Question.Equals(AppResources.StatusUpdateDisabilityQuestionLabel))
                {
                    action = CLIC_POPUP_AIDE_INVALIDITE;
                }
                else if (vm.QuestionSource.Question.Equals(AppResources.StatusUpdateRetirementQuestionLabel))
                {
                    action = CLIC_POPUP_AIDE_RETRAITE;
                }
            }

            // Skips tagging when the question is missing or its text matched none of the three
            // labels.
            if (!action.Equals(ActionTag.Default))
            {
                _facade.TagAction(action);
            }
        }
    }
}
