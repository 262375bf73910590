/*
 * Builds the display strings for the maintain-registration step of the summary from the current
 * declaration's question statement. The constructor computes the answer text, the detail text and
 * the accessibility string once, in that order, because the accessibility string joins the two
 * earlier results. The step icon and the visibility flag are instead read again from the model's
 * current declaration on each access.
 */
namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MaintainRegistration
{
#region usings

using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Model.EnrichedActualization.Statements.MaintainRegistration;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Model.User.Enum;
using prinevio.Sources.Pages.EnrichedActualization.Utils;
using prinevio.Sources.Res;
using prinevio.Sources.Utils;
using prinevio.Sources.Utils.Accessibility;
using System.Collections.Generic;
using System.Linq;

#endregion

public class MaintainRegistrationSummaryViewModel
    {
        readonly IEnrichedActualizationModel _model;
        public MaintainRegistrationSummaryViewModel( IEnrichedActualizationModel model )
        {
            _model        = model;
            var question = model.CurrentDeclaration.MaintainRegistration.QuestionStatement;
            QuestionAnswerText = BuildQuestionAnswerText( question, model.CurrentDeclaration.User.Gender );
            DetailText    = BuildDetailText( question );
            Accessibility = BuildAccessibility();
        }

        IEnrichedActualizationDeclaration Declaration => _model.CurrentDeclaration;

        /// <summary>
        /// The step number, and so the icon, depends on Declaration.IsDacLight.
        /// </summary>
        int StepNumber => DacStepUtils.GetMaintainRegistrationStepNumber( Declaration.IsDacLight );

        public string StepIcon => DacStepUtils.GetSummaryStepIcon( StepNumber );

        public string QuestionAnswerText { get; }
        public string DetailText { get; }
        public string Accessibility { get; }

        public bool ShowMaintainRegistrationQuestion => Declaration.ShowMaintainRegistrationQuestion;

        string BuildQuestionAnswerText( IMaintainRegistrationStatement question, Gender userGender )
        {
            // Any answer other than YES gets the "no" label, and the chosen label is then adapted
            // to the user's gender.
            var text = question.Answer == AnswerState.YES ? AppResources.EnrichedActualizationSummaryMaintainRegistrationAnswerYesLabel : AppResources.EnrichedActualizationSummaryMaintainRegistrationAnswerNoLabel;

            return StringUtils.FormatGenderString( text, userGender );
        }

        string BuildDetailText( IMaintainRegistrationStatement question )
        {
            // Only a NO answer has detail text; otherwise null is returned and sits as a null
            // entry in the accessibility list.
            if ( question.Answer != AnswerState.NO )
                return null;

            string reason = null;

            // The stored reason is matched against the question page's localized reason labels and
            // mapped to the summary wording; a value matching none leaves reason null, which
            // string.Format renders as empty.
            if ( question.AnswerDetail.Reason.Value == AppResources.EnrichedActualizationMaintainRegistrationReasonReturnToWork )
            {
                reason = AppResources.EnrichedActualizationSummaryMaintainRegistrationReasonReturnToWork;
            }
            else if ( question.AnswerDetail.Reason.Value == AppResources.EnrichedActualizationMaintainRegistrationReasonRetirement )
            {
                reason = AppResources.EnrichedActualizationSummaryMaintainRegistrationReasonRetirement;
            }
            else if ( question.AnswerDetail.Reason.Value == AppResources.EnrichedActualizationMaintainRegistrationReasonOther )
            {
                reason = AppResources.EnrichedActualizationSummaryMaintainRegistrationReasonOther;
            }

            // The format's first placeholder gets the start date and the second gets the reason.
            return string.Format( format: AppResources.EnrichedActualizationSummaryMaintainRegistrationDateAndReasonLabel, question.AnswerDetail.StartDate.Value, reason );
        }
        
        string BuildAccessibility()
        {
            var accessibility = new List<string> { QuestionAnswerText, DetailText };

            // The answer and detail texts are joined, any dates in them are made accessible, and
            // the result is formatted for accessibility output.
            return accessibility.Join().FindAndMakeDateAccessible().FormatAccessible();
        }
    }
}
