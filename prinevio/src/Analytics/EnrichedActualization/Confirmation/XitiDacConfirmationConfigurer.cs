/*
 * Sends the DAC confirmation page to AT Internet. The constructor registers a handler for the
 * launch key and maps three click keys directly to fixed action tags. On launch,
 * HandlePageLaunched builds a positional list of strings from the declaration (counts, 0/1 flags
 * and labels) and tags the page with it. The four selected-type trackers are kept as properties
 * and updated from the declaration before their string forms are added, so each launch reflects
 * the current answers.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Analytics.EnrichedActualization.SpecialSituations.Event;
using prinevio.Sources.Analytics.EnrichedActualization.Confirmation.Event;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Pages.EnrichedActualization.Confirmation;
using prinevio.Sources.Res;
using System.Collections.Generic;
using System.Linq;

namespace prinevio.Sources.Analytics.EnrichedActualization.Confirmation
{
    public class XitiDacConfirmationConfigurer
    {
        internal static readonly string DAC_CONFIRMATION_SCREEN = Screens.Name("DAC", "Validation", "Confirmation");
        internal static readonly ActionTag CLICK_DONE_VALIDATION = Tags.Name("DAC", "Validation", "Confirmation", "Terminer").Navigation();
        internal static readonly ActionTag CLICK_GO_TO_JUSTIFICATORIES = Tags.Name("DAC", "Validation", "Confirmation", "Fournir_justifs").Navigation();
        internal static readonly ActionTag CLICK_DOWNLOAD_PDF = Tags.Name("DAC", "Validation", "Confirmation", "Telecharger_pdf").Download();

        private const string CONFIRMATION_SUB_CHAPTER = "Confirmation";

        /// <summary>
        /// Maps each confidence level to its displayed label, and Unknown is reported as N/A. A
        /// level missing from this table makes the indexer in GetLabelOfConfidenceLevel throw
        /// KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<ConfidenceLevel, string> _confidenceLevelChoices = new Dictionary<ConfidenceLevel, string> {
            {ConfidenceLevel.Highest, AppResources.DacMyOtherActionsConfidenceLevel1Label},
            {ConfidenceLevel.High, AppResources.DacMyOtherActionsConfidenceLevel2Label},
            {ConfidenceLevel.Average, AppResources.DacMyOtherActionsConfidenceLevel3Label},
            {ConfidenceLevel.Low, AppResources.DacMyOtherActionsConfidenceLevel4Label},
            {ConfidenceLevel.NotAtAll, AppResources.DacMyOtherActionsConfidenceLevel5Label},
            {ConfidenceLevel.DoNotWishToAnswer, AppResources.DacMyOtherActionsConfidenceLevel6Label},
            {ConfidenceLevel.Unknown, "N/A"}
        };

        private readonly IAtInternetFacade _atInternet;

        /// <summary>
        /// These four trackers persist between page launches, so their strings hold whatever the
        /// last Update call left.
        /// </summary>
        internal TrainingAndInternshipSelectedTypes TrainingAndInternshipSelectedTypes { get; }
        internal SickAndBirthLeaveSelectedTypes SickAndBirthLeaveSelectedTypes { get; }
        internal DisabilityAndRetirementPensionSelectedTypes DisabilityAndRetirementPensionSelectedTypes { get; }
        internal MaintainRegistrationSelectedTypes MaintainRegistrationSelectedTypes { get; }

        public XitiDacConfirmationConfigurer(IAtInternetFacade atInternet)
        {
            _atInternet = atInternet;
            TrainingAndInternshipSelectedTypes = new TrainingAndInternshipSelectedTypes();
            SickAndBirthLeaveSelectedTypes = new SickAndBirthLeaveSelectedTypes();
            DisabilityAndRetirementPensionSelectedTypes = new DisabilityAndRetirementPensionSelectedTypes();
            MaintainRegistrationSelectedTypes = new MaintainRegistrationSelectedTypes();
            // Registration runs in the constructor, so the configurer is active as soon as it is
            // built.
            Initialize();
        }

        private void Initialize()
        {
            _atInternet.RegisterScreen<IDacConfirmationViewModel>("DacConfirmationPageTracker.pageLaunched", HandlePageLaunched);
            // These keys are paired with fixed action tags rather than handlers, so no declaration
            // data goes with them.
            _atInternet.RegisterEvent("DacConfirmationPageTracker.validationDone", CLICK_DONE_VALIDATION);
            _atInternet.RegisterEvent("DacConfirmationPageTracker.nextButtonClickedKey", CLICK_GO_TO_JUSTIFICATORIES);
            _atInternet.RegisterEvent("DacConfirmationPageTracker.pdfDownloadedKey", CLICK_DOWNLOAD_PDF);

        }

        public void HandlePageLaunched(IDacConfirmationViewModel vm)
        {
            // Each position in this list carries meaning, so new values must be appended at the
            // end. When vm or its declaration is null, the list stays empty and the page is still
            // tagged.
            var data = new List<string>();

            if (vm != null && vm.Declaration != null)
            {
                var declaration = vm.Declaration;

                TrainingAndInternshipSelectedTypes.Update(declaration.SpecialSituations.TrainingAndInternshipStatement);
                SickAndBirthLeaveSelectedTypes.Update(declaration.SpecialSituations.SickAndBirthStatement);
                DisabilityAndRetirementPensionSelectedTypes.Update(declaration.SpecialSituations.DisabilityAndRetirementStatement);
                MaintainRegistrationSelectedTypes.Update(declaration.MaintainRegistration.QuestionStatement);

                // The first position is a constant 0.
                data.Add("0");

                data.Add(GetPreloadedCount(declaration).ToString());

                // New activity value.
                data.Add(GetValueForAnswerState(declaration.MyActivities.QuestionStatement.Answer));

                // New activity count.
                data.Add(GetActivitiesCount(declaration.MyActivities.QuestionStatement).ToString());

                data.Add(TrainingAndInternshipSelectedTypes.ToString());
                data.Add(SickAndBirthLeaveSelectedTypes.ToString());
                data.Add(DisabilityAndRetirementPensionSelectedTypes.ToString());
                // The maintain-registration answer is sent as 1 for YES and 0 otherwise, followed
                // by its selected types.
                data.Add(GetValueForAnswerState(declaration.MaintainRegistration.QuestionStatement.Answer));
                data.Add(MaintainRegistrationSelectedTypes.ToString());

                // Other action value.
                data.Add(GetOtherActionValue(declaration));
                // Confidence Level.
                data.Add(GetLabelOfConfidenceLevel(declaration.MyOtherActions.QuestionStatement.AnswerDetail.ConfidenceLevel));

                // The count of the preloaded contested answers 
                data.Add(GetPreloadedContestedCount(declaration).ToString());
                // Dac Normal ou Dac Light ?
                data.Add(GetIsDacLight(declaration));
            }

            _atInternet.TagPage(DAC_CONFIRMATION_SCREEN, data, -1);
        }

        /// <summary>
        /// Sums preloaded items across three sections. Activities count their secondary answer
        /// details, the other two sections report their own counts, and the special situations
        /// count depends on IsDacLight. For example, 2 secondary activities, 1 preloaded job search
        /// action and 3 preloaded special situations give 6.
        /// </summary>
        private int GetPreloadedCount(Model.EnrichedActualization.Declaration.IEnrichedActualizationDeclaration declaration)
        {
            return declaration.MyActivities.QuestionStatement.SecondaryAnswerDetail.Count +
                   declaration.MyJobSearchActions.QuestionStatement.GetCountPreloaded() +
                   declaration.SpecialSituations.GetCountPreloaded(declaration.IsDacLight);
        }

        /// <summary>
        /// Counts both answer details and secondary answer details, so 1 new and 2 secondary items
        /// report 3. The secondary items here are also counted by GetPreloadedCount.
        /// </summary>
        private int GetActivitiesCount(Model.EnrichedActualization.Statements.MyActivities.IMyActivitiesStatement myActivitiesStatement)
        {
            return myActivitiesStatement.AnswerDetail.Count +
                   myActivitiesStatement.SecondaryAnswerDetail.Count;
        }

        /// <summary>
        /// Returns N/A when the other-actions question is not shown, so a hidden question is not
        /// reported as a 0 answer.
        /// </summary>
        private string GetOtherActionValue(Model.EnrichedActualization.Declaration.IEnrichedActualizationDeclaration declaration)
        {
            if (!declaration.ShowMyOtherActionsQuestion)
            {
                return "N/A";
            }
            return GetValueForAnswerState(declaration.MyOtherActions.QuestionStatement.Answer);
        }

        /// <summary>
        /// Only YES yields 1; every other state yields 0.
        /// </summary>
        private string GetValueForAnswerState(Model.StatusUpdate.Declaration.AnswerState answer)
        {
            return answer != Model.StatusUpdate.Declaration.AnswerState.YES ? "0" : "1";
        }

        private string GetLabelOfConfidenceLevel(ConfidenceLevel confidenceLevel)
        {
            return _confidenceLevelChoices[confidenceLevel];
        }

        /// <summary>
        /// Covers the same three sections as GetPreloadedCount but counts only contested items. The
        /// activities part uses LINQ Count with a predicate, so 3 secondary activities with 1
        /// contested contribute 1.
        /// </summary>
        private int GetPreloadedContestedCount(Model.EnrichedActualization.Declaration.IEnrichedActualizationDeclaration declaration)
        {
            return declaration.MyActivities.QuestionStatement.SecondaryAnswerDetail.Count(item => item.IsContested) +
                   declaration.MyJobSearchActions.QuestionStatement.GetCountPreloadedContested() +
                   declaration.SpecialSituations.GetCountPreloadedContested(declaration.IsDacLight);
        }

        /// <summary>
        /// Returns 1 for DAC light and 0 for the normal DAC.
        /// </summary>
        private string GetIsDacLight(Model.EnrichedActualization.Declaration.IEnrichedActualizationDeclaration declaration)
        {
            return !declaration.IsDacLight ? "0" : "1";
        }
    }
}
