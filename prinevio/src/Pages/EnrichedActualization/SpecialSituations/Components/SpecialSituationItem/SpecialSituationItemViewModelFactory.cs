/*
 * Builds the view models for a list of special situations (training, internship, sickness, birth,
 * disability, retirement) from answer details. Each item gets a details line and a dates line,
 * filled from resource templates, plus the click command. The public methods return null for a
 * null input. Otherwise they end in one of two private Create overloads: one for plain answers,
 * where visibility follows IsModified and PreloadedInformation is blank, and one for preloaded
 * answers, which are always visible and carry a headband label. Preloaded input is routed on the
 * runtime type of its SpecialSituation.
 */
using System;
using System.Windows.Input;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.DisabilityAndRetirement;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.SickAndBirth;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.TrainingAndInternship;
using prinevio.Sources.Model.EnrichedActualization.Preloaded;
using prinevio.Sources.Pages.EnrichedActualization.Utils;
using prinevio.Sources.Res;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Components.SpecialSituationItem
{
    public class SpecialSituationItemViewModelFactory : ISpecialSituationItemViewModelFactory
    {
        /// <summary>
        /// The item is visible only when the answer is marked modified. The name fills the details
        /// template, and the start and end dates fill the dates template.
        /// </summary>
        public ISpecialSituationItemViewModel CreateTraining(TrainingAndInternshipAnswerDetail training, ICommand clickedCommand)
        {
            if (training is null)
            {
                return null;
            }

            return Create(FormatDetailsText(AppResources.EnrichedActualizationTrainingDetailText, training.Name.Value),
                          FormatDatesText(AppResources.EnrichedActualizationTrainingDateText, training.StartDate.Value, training.EndDate.Value),
                          clickedCommand,
                          training.IsModified);
        }

        /// <summary>
        /// Same as CreateTraining, but with the internship wording. A default EndDate makes the
        /// dates text use the start date alone.
        /// </summary>
        public ISpecialSituationItemViewModel CreateInternship(TrainingAndInternshipAnswerDetail internship, ICommand clickedCommand)
        {
            if (internship is null)
            {
                return null;
            }

            return Create(FormatDetailsText(AppResources.EnrichedActualizationInternshipDetailText, internship.Name.Value),
                          FormatDatesText(AppResources.EnrichedActualizationInternshipDateText, internship.StartDate.Value, internship.EndDate.Value),
                          clickedCommand,
                          internship.IsModified);
        }

        /// <summary>
        /// isUserFemale only picks the details wording. The dates line always gets both start and
        /// end, and the details line takes no parameter.
        /// </summary>
        public ISpecialSituationItemViewModel CreateSick(SickAndBirthAnswerDetail sick, ICommand clickedCommand, bool isUserFemale)
        {
            if (sick is null)
            {
                return null;
            }

            return Create(isUserFemale ? AppResources.EnrichedActualizationSickDetailText : AppResources.EnrichedActualizationSickMaleDetailText,
                          FormatDatesText(AppResources.EnrichedActualizationSickDateText, sick.StartDate.Value, sick.EndDate.Value),
                          clickedCommand,
                          sick.IsModified);
        }

        /// <summary>
        /// For a user who is not female, both texts are empty and isVisible is false whatever
        /// IsModified says. The item is still built, but hidden. Only the start date is shown.
        /// </summary>
        public ISpecialSituationItemViewModel CreateBirth(SickAndBirthAnswerDetail birth, ICommand clickedCommand, bool isUserFemale)
        {
            if (birth is null)
            {
                return null;
            }

            return Create(isUserFemale ? AppResources.EnrichedActualizationMaternityDetailText : string.Empty,
                          isUserFemale ? FormatDatesText(AppResources.EnrichedActualizationMaternityDateText, birth.StartDate.Value) : string.Empty,
                          clickedCommand,
                          isUserFemale && birth.IsModified);
        }

        /// <summary>
        /// Only the start date is passed, so FormatDatesText takes its single-argument branch.
        /// Retirement below works the same way.
        /// </summary>
        public ISpecialSituationItemViewModel CreateDisability(DisabilityAndRetirementAnswerDetail disability, ICommand clickedCommand)
        {
            if (disability is null)
            {
                return null;
            }

            return Create(AppResources.EnrichedActualizationDisabilityDetailText,
                          FormatDatesText(AppResources.EnrichedActualizationDisabilityDateText, disability.StartDate.Value),
                          clickedCommand,
                          disability.IsModified);
        }

        public ISpecialSituationItemViewModel CreateRetirement(DisabilityAndRetirementAnswerDetail retirement, ICommand clickedCommand)
        {
            if (retirement is null)
            {
                return null;
            }

            return Create(AppResources.EnrichedActualizationRetirementDetailText,
                          FormatDatesText(AppResources.EnrichedActualizationRetirementDateText, retirement.StartDate.Value),
                          clickedCommand,
                          retirement.IsModified);
        }

        /// <summary>
        /// Returns null when the wrapper or its SpecialSituation is null, or when the detail is
        /// neither a training nor a sick-and-birth type. Preloaded disability or retirement answers
        /// therefore yield no item. clickedCommand may be left null.
        /// </summary>
        public ISpecialSituationItemViewModel Create(IPreloadedSpecialSituation preloadedSpecialSituation, ICommand clickedCommand = null)
        {
            if (preloadedSpecialSituation?.SpecialSituation is null)
            {
                return null;
            }

            // A detail that matches neither check falls through to the final null.
            if (preloadedSpecialSituation.SpecialSituation is TrainingAndInternshipAnswerDetail)
            {
                return CreatePreloadedTraining(preloadedSpecialSituation, clickedCommand);
            }
            else if (preloadedSpecialSituation.SpecialSituation is SickAndBirthAnswerDetail)
            {
                return CreatePreloadedSickAndBirth(preloadedSpecialSituation, clickedCommand);
            }

            return null;
        }

        /// <summary>
        /// The null check repeats the one in the public Create, so this helper also stands alone.
        /// The headband label depends only on the IsPreloaded and IsContested flags.
        /// </summary>
        private ISpecialSituationItemViewModel CreatePreloadedTraining(IPreloadedSpecialSituation preloadedSpecialSituation, ICommand clickedCommand)
        {
            if (preloadedSpecialSituation?.SpecialSituation != null)
            {
                if (preloadedSpecialSituation.SpecialSituation is TrainingAndInternshipAnswerDetail training)
                {
                    return Create(FormatDetailsText(AppResources.EnrichedActualizationTrainingDetailText, training.Name.Value),
                                FormatDatesText(AppResources.EnrichedActualizationTrainingDateText, training.StartDate.Value, training.EndDate.Value),
                                clickedCommand,
                                preloadedSpecialSituation,
                                PreloadedHelper.GetTrainingHeadbandPreloadedLabel(preloadedSpecialSituation.IsPreloaded,
                                                                                  preloadedSpecialSituation.IsContested));
                }
            }

            return null;
        }

        /// <summary>
        /// The details text is left empty for preloaded sick and birth items. The dates wording and
        /// the headband text both depend on the detail's Type, and the headband also on
        /// IsContested.
        /// </summary>
        private ISpecialSituationItemViewModel CreatePreloadedSickAndBirth(IPreloadedSpecialSituation preloadedSpecialSituation, ICommand clickedCommand)
        {
            if (preloadedSpecialSituation?.SpecialSituation != null)
            {
                if (preloadedSpecialSituation.SpecialSituation is SickAndBirthAnswerDetail sickLeave)
                {
                    return Create(string.Empty,
                                  GetSickAndBirthDatesText(sickLeave.Type, sickLeave.StartDate.Value, sickLeave.EndDate.Value),
                                  clickedCommand,
                                  preloadedSpecialSituation,
                                  PreloadedHelper.GetSickAndBirthHeadbandPreloadedViewText(sickLeave.Type,
                                                                                           preloadedSpecialSituation.IsContested));
                }
            }

            return null;
        }

        /// <summary>
        /// Maternity leave shows only its start date. Every other type passes both dates, and
        /// FormatDatesText still drops the end date if it is default.
        /// </summary>
        private string GetSickAndBirthDatesText(SickAndBirthAnswerDetailType type, DateTime startDate, DateTime endDate)
        {
            return type == SickAndBirthAnswerDetailType.MaternityLeave
                ? FormatDatesText(AppResources.EnrichedActualizationMaternityDateText, startDate)
                : FormatDatesText(AppResources.EnrichedActualizationSickDateText, startDate, endDate);
        }

        /// <summary>
        /// Dereferences preloadedSpecialSituation without a check, so callers must pass a non-null
        /// one, as both preloaded helpers do. The preloaded wrapper itself becomes the command
        /// parameter, so the command receives the whole preloaded situation. Its flags and Id are
        /// copied into PreloadedInformation, with isDeclarationPriorToHiring left null.
        /// </summary>
        private ISpecialSituationItemViewModel Create(string detailsText, string datesText, ICommand clickedCommand,
                                                      IPreloadedSpecialSituation preloadedSpecialSituation, string headbandPreloadedViewText)
        {
            // IsVisible is always true here, unlike the plain overload, whose visibility comes
            // from the caller.
            return new SpecialSituationItemViewModel
            {
                DetailsText = detailsText,
                DatesText = datesText,
                ClickedCommand = clickedCommand,
                ClickedCommandParameter = preloadedSpecialSituation,
                IsVisible = true,
                PreloadedInformation = new PreloadedInformation(preloadedSpecialSituation.IsPreloaded,
                                                                    preloadedSpecialSituation.IsContested,
                                                                    preloadedSpecialSituation.Id,
                                                                    isDeclarationPriorToHiring: null),
                HeadbandPreloadedViewText = headbandPreloadedViewText
            };
        }
        /// <summary>
        /// Used for plain answers. No command parameter is set, and PreloadedInformation is not
        /// preloaded, not contested and has no Id.
        /// </summary>
        private ISpecialSituationItemViewModel Create(string detailsText, string datesText, ICommand clickedCommand, bool isVisible)
        {
            return new SpecialSituationItemViewModel
            {
                DetailsText = detailsText,
                DatesText = datesText,
                ClickedCommand = clickedCommand,
                IsVisible = isVisible,
                PreloadedInformation = new PreloadedInformation(false, false, null, null)
            };
        }

        /// <summary>
        /// The resource string itself is the format string, so its placeholder {0} receives the
        /// parameter. string.Format throws a FormatException if the template refers to an index
        /// beyond the one argument given.
        /// </summary>
        private string FormatDetailsText(string wordingKey, string parameter)
        {
            return string.Format(wordingKey, parameter);
        }

        /// <summary>
        /// A default end date, equal to DateTime.MinValue, means there is no end. For example, a
        /// disability start date alone fills only {0}, while a training with both dates fills {0}
        /// and {1}. The dates are formatted with the current culture's default DateTime format
        /// unless the template gives its own format specifier.
        /// </summary>
        private string FormatDatesText(string wordingKey, DateTime startDate, DateTime endDate = default)
        {
            return endDate != default
                ? string.Format(wordingKey, startDate, endDate)
                : string.Format(wordingKey, startDate);
        }
    }
}
