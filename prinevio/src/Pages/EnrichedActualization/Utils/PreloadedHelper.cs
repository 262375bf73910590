/*
 * Produces the status texts for preloaded answers: an accessibility prefix read before an item, a
 * training headband label and a sick or birth headband label. Each picks a contested or
 * non-contested variant and falls back to an empty string or null when there is nothing to show.
 */
using System;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.SickAndBirth;
using prinevio.Sources.Res;

namespace prinevio.Sources.Pages.EnrichedActualization.Utils
{
    public static class PreloadedHelper
    {
        #region Constants

        /// <summary>
        /// Appends a comma and space after the label so a screen reader pauses before the rest of
        /// the sentence.
        /// </summary>
        private const string ACCESSIBILITY_APPEND_SILENCE_AT_SENTENCE_END = "{0}, ";

        #endregion

        /// <summary>
        /// When not preloaded the prefix is empty. Otherwise it is the contested or preloaded
        /// status label followed by ", ", so a label "L" becomes "L, ".
        /// </summary>
        public static String ComputeAccessibilityPrefix(bool isPreloaded, bool isContested) 
            => !isPreloaded
                ? String.Empty 
                : String.Format(
                ACCESSIBILITY_APPEND_SILENCE_AT_SENTENCE_END,
                isContested 
                    ? AppResources.DacJobSearchContestedStatusLabel 
                    : AppResources.DacJobSearchPreloadedStatusLabel);


        public static String GetTrainingHeadbandPreloadedLabel(bool isPreloaded, bool isContested)
        {
            if (isPreloaded)
            {
                if(!isContested)
                    return AppResources.DacPreloadedTrainingKnownByPEStatusLabel;
                else
                    return AppResources.DacPreloadedTrainingContestedStatusLabel;

            }
            else return string.Empty;
        }

        /// <summary>
        /// Only the two sick leave types and maternity leave have labels. Any other type returns
        /// null, whatever the value of isContested.
        /// </summary>
        public static string? GetSickAndBirthHeadbandPreloadedViewText(SickAndBirthAnswerDetailType type, bool isContested)
        {
            switch (type)
            {
                case SickAndBirthAnswerDetailType.SickLeaveMale:
                    return isContested
                        ? AppResources.DacSpecialSituationsMalePreloadedContestedHeadbandLabel
                        : AppResources.DacSpecialSituationsMalePreloadedHeadbandLabel;

                case SickAndBirthAnswerDetailType.SickLeaveFemale:
                    return isContested
                        ? AppResources.DacSpecialSituationsFemaleSickPreloadedContestedHeadbandLabel
                        : AppResources.DacSpecialSituationsFemaleSickPreloadedHeadbandLabel;

                case SickAndBirthAnswerDetailType.MaternityLeave:
                    return isContested
                        ? AppResources.DacSpecialSituationsFemaleBirthPreloadedContestedHeadbandLabel
                        : AppResources.DacSpecialSituationsFemaleBirthPreloadedHeadbandLabel;

                default:
                    return null;
            }
        }
    }
}
