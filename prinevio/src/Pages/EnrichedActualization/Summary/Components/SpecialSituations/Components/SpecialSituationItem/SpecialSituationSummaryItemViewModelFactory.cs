/*
 * Turns a preloaded special situation into a summary item view model, choosing the text by the
 * concrete answer type it wraps. Create dispatches on that type, and each per-type builder
 * composes the dates text from resource format strings. The private Create overload then copies
 * the preloaded and contested flags and the start date into a new
 * SpecialSituationSummaryItemViewModel. A null input, a null wrapped answer or any type other than
 * training-and-internship or sick-and-birth yields null, so callers can receive null items.
 */
using System;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.SickAndBirth;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.TrainingAndInternship;
using prinevio.Sources.Res;
using NormeZo.Utils.Collections;
using NormeZo.Utils.Extensions.Strings;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.SpecialSituations.Components.SpecialSituationItem
{
    public class SpecialSituationSummaryItemViewModelFactory : ISpecialSituationSummaryItemViewModelFactory
    {
        public ISpecialSituationSummaryItemViewModel Create(IPreloadedSpecialSituation preloadedSpecialSituation)
        {
            if (preloadedSpecialSituation?.SpecialSituation == null)
            {
                return null;
            }

            // Only these two answer types are handled. The private builders repeat the type test,
            // so each one also returns null if it is given a different type.
            switch (preloadedSpecialSituation.SpecialSituation)
            {
                case TrainingAndInternshipAnswerDetail _:
                    return CreatePreloadedTraining(preloadedSpecialSituation);
                case SickAndBirthAnswerDetail _:
                    return CreatePreloadedSickAndBirth(preloadedSpecialSituation);
                default:
                    return null;
            }
        }

        private ISpecialSituationSummaryItemViewModel CreatePreloadedTraining(IPreloadedSpecialSituation preloadedSpecialSituation)
        {
            if (preloadedSpecialSituation?.SpecialSituation is TrainingAndInternshipAnswerDetail trainingDetail)
            {
                // The details text is always empty. The dates text joins the training name and its
                // formatted start and end dates with " - ", so the name comes first.
                return Create(
                    string.Empty,
                    Enumerables.Of(trainingDetail.Name.Value, FormatDatesText(AppResources.EnrichedActualizationTrainingDateText, trainingDetail.StartDate.Value, trainingDetail.EndDate.Value)).Join(" - "),
                    preloadedSpecialSituation,
                    trainingDetail.StartDate.Value);
            }
            return null;
        }

        private ISpecialSituationSummaryItemViewModel CreatePreloadedSickAndBirth(IPreloadedSpecialSituation preloadedSpecialSituation)
        {
            if (preloadedSpecialSituation?.SpecialSituation is SickAndBirthAnswerDetail sickAndBirthDetail)
            {
                // Sick-and-birth items are the only ones created with isMaleTag set to true.
                return Create(
                    string.Empty,
                    GetSickAndBirthDatesText(sickAndBirthDetail.Type, sickAndBirthDetail.StartDate.Value, sickAndBirthDetail.EndDate.Value),
                    preloadedSpecialSituation,
                    sickAndBirthDetail.StartDate.Value,
                    isMaleTag: true);
            }
            return null;
        }

        private ISpecialSituationSummaryItemViewModel Create(string detailsText, string datesText, IPreloadedSpecialSituation preloadedSpecialSituation, DateTime startDate, bool isMaleTag = false)
        {
            return new SpecialSituationSummaryItemViewModel
            {
                DetailsText = detailsText, DatesText = datesText, IsPreloaded = preloadedSpecialSituation.IsPreloaded, IsContested = preloadedSpecialSituation.IsContested, StartDate = startDate, IsMaleTag = isMaleTag
            };
        }

        private string GetSickAndBirthDatesText(
            SickAndBirthAnswerDetailType type,
            DateTime startDate,
            DateTime endDate)
        {
            // Maternity leave is formatted from its start date alone, so its end date is ignored.
            // Every other sick-and-birth type shows both dates.
            return type == SickAndBirthAnswerDetailType.MaternityLeave ?
                FormatDatesText(AppResources.EnrichedActualizationMaternityDateText, startDate) :
                FormatDatesText(AppResources.EnrichedActualizationSickDateText, startDate, endDate);
        }

        private string FormatDatesText(string wordingKey, DateTime startDate, DateTime endDate = default)
        {
            // An end date equal to default(DateTime), which is DateTime.MinValue, is treated as
            // absent, and only the start date is passed to the format string.
            if (endDate == default)
            {
                return string.Format(wordingKey, startDate);
            }

            return string.Format(wordingKey, startDate, endDate);
        }
    }
}
