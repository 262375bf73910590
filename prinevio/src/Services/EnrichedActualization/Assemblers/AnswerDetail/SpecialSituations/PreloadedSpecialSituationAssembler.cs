/*
 * Converts preloaded trainings and leaves between server DTOs and IPreloadedSpecialSituation
 * items, both ways. On reading, each DTO becomes an answer detail through
 * ISpecialSituationAssembler. That detail is wrapped with the DTO's id, its contested flag and a
 * SavedData dictionary holding fields the detail does not carry. On writing, items are filtered by
 * answer detail type and rebuilt, and the saved fields are read back under the same keys. A null
 * list reads as an empty one but writes back as null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NormeZo.Utils.Collections;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.SickAndBirth;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.TrainingAndInternship;
using prinevio.Sources.Services.EnrichedActualization.Dto;
using prinevio.Sources.Services.EnrichedActualization.Dto.SpecialSituations;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.AnswerDetail.SpecialSituations
{
    /// <summary>
    /// Trainings and leaves the server preloaded. The user may contest one and change its
    /// answer; the fields the user never edits (types, the original leave period) are kept in
    /// SavedData and sent back unchanged.
    /// </summary>
    public class PreloadedSpecialSituationAssembler : IPreloadedSpecialSituationAssembler
    {
        /// <summary>
        /// Keys shared by the FromDto and ToPreloaded methods: renaming one on either side makes
        /// the saved value come back as null.
        /// </summary>
        private const string TYPE_KEY = "type";
        private const string ORIGINAL_TYPE_KEY = "typeObjetOrigine";
        private const string ORIGINAL_PERIOD_KEY = "original";

        /// <summary>
        /// Builds the answer details for both the training and the leave overloads.
        /// </summary>
        private readonly ISpecialSituationAssembler _specialSituationAssembler;

        public PreloadedSpecialSituationAssembler(ISpecialSituationAssembler specialSituationAssembler)
        {
            _specialSituationAssembler = specialSituationAssembler;
        }

        public ObservableList<IPreloadedSpecialSituation> FromDto(List<PreloadedTrainingDto> dtoList)
        {
            // Null DTOs map to null and the Where drops them, so the list holds only assembled
            // items.
            return new ObservableList<IPreloadedSpecialSituation>(
                (dtoList ?? new List<PreloadedTrainingDto>()).Select(FromDto).Where(item => item != null));
        }

        public IPreloadedSpecialSituation FromDto(PreloadedTrainingDto dto)
        {
            if (dto == null)
            {
                return null;
            }

            // With no period, both dates go in as default(DateTime), the earliest DateTime value.
            var training = _specialSituationAssembler.FromDto(dto.Text,
                dto.Period?.StartDate ?? default(DateTime),
                dto.Period?.EndDate ?? default(DateTime));
            // The two types live only here, since the training answer detail has no field for
            // them.
            var savedData = new Dictionary<string, object>
            {
                { TYPE_KEY, dto.Type },
                { ORIGINAL_TYPE_KEY, dto.OriginalType }
            };
            return new PreloadedSpecialSituation(dto.PreloadedId, dto.IsContested, training, savedData);
        }

        /// <summary>
        /// Each leave gets the same gender and declaration bounds; null leaves are dropped as for
        /// trainings.
        /// </summary>
        public ObservableList<IPreloadedSpecialSituation> FromDto(List<PreloadedLeaveDto> dto, bool isUserFemale, DateTime declarationPeriodStartDate, DateTime declarationPeriodEndDate)
        {
            return new ObservableList<IPreloadedSpecialSituation>(
                (dto ?? new List<PreloadedLeaveDto>())
                    .Select(leave => FromDto(leave, isUserFemale, declarationPeriodStartDate, declarationPeriodEndDate))
                    .Where(item => item != null));
        }

        /// <summary>
        /// A preloaded leave is a sick leave; the answer holds the dates entered, or the server's
        /// ones while none were entered.
        /// </summary>
        public IPreloadedSpecialSituation FromDto(PreloadedLeaveDto dto, bool isUserFemale, DateTime declarationPeriodStartDate, DateTime declarationPeriodEndDate)
        {
            if (dto == null)
            {
                return null;
            }

            // The user's gender alone picks between the female and male sick leave types.
            var type = isUserFemale ? SickAndBirthAnswerDetailType.SickLeaveFemale : SickAndBirthAnswerDetailType.SickLeaveMale;
            // The entered period wins; while the server sends none, the original period fills the
            // answer.
            var leave = _specialSituationAssembler.FromDto(dto.Period ?? dto.OriginalPeriod, true, type,
                declarationPeriodStartDate, declarationPeriodEndDate);
            // The original period object is kept as received, so it goes back unchanged even after
            // the user edits the dates.
            var savedData = new Dictionary<string, object>
            {
                { TYPE_KEY, dto.Type },
                { ORIGINAL_PERIOD_KEY, dto.OriginalPeriod }
            };
            // Leaves carry their id in Id, whereas trainings use PreloadedId.
            return new PreloadedSpecialSituation(dto.Id, dto.IsContested, leave, savedData);
        }

        public List<PreloadedTrainingDto> ToPreloadedTrainingDto(List<IPreloadedSpecialSituation> preloadedTrainingList)
        {
            // A null list gives null. Null items and items whose detail is not a training are
            // skipped, so a list of leaves yields an empty list here.
            return preloadedTrainingList?
                .Where(item => item?.SpecialSituation is TrainingAndInternshipAnswerDetail)
                .Select(item =>
                {
                    // The Where above has already checked the type, so this cast cannot fail.
                    var training = (TrainingAndInternshipAnswerDetail)item.SpecialSituation;
                    return new PreloadedTrainingDto
                    {
                        IsContested = item.IsContested,
                        PreloadedId = item.Id,
                        Text = training.Name.Value,
                        Period = new PeriodDto
                        {
                            StartDate = training.StartDate.Value,
                            EndDate = training.EndDate.Value
                        },
                        Type = Saved<string>(item, TYPE_KEY),
                        OriginalType = Saved<string>(item, ORIGINAL_TYPE_KEY)
                    };
                })
                .ToList();
        }

        /// <summary>
        /// Mirrors the training conversion, filtering on SickAndBirthAnswerDetail instead.
        /// </summary>
        public List<PreloadedLeaveDto> ToPreloadedLeaveDto(List<IPreloadedSpecialSituation> preloadedLeaveList)
        {
            return preloadedLeaveList?
                .Where(item => item?.SpecialSituation is SickAndBirthAnswerDetail)
                .Select(item =>
                {
                    var leave = (SickAndBirthAnswerDetail)item.SpecialSituation;
                    // A date the user left undefined is sent as null rather than as a value.
                    return new PreloadedLeaveDto
                    {
                        Id = item.Id,
                        IsContested = item.IsContested,
                        OriginalPeriod = Saved<PeriodDto>(item, ORIGINAL_PERIOD_KEY),
                        Period = new PeriodDto
                        {
                            StartDate = leave.IsStartDateDefined ? leave.StartDate.Value : (DateTime?)null,
                            EndDate = leave.IsEndDateDefined ? leave.EndDate.Value : (DateTime?)null
                        },
                        Type = Saved<string>(item, TYPE_KEY)
                    };
                })
                .ToList();
        }

        /// <summary>
        /// Returns null when SavedData is null, when the key is absent, or when the stored value is
        /// not a T. For example, asking a training item for its original period gives null.
        /// </summary>
        private static T Saved<T>(IPreloadedSpecialSituation item, string key) where T : class
        {
            return item.SavedData != null && item.SavedData.TryGetValue(key, out var value) ? value as T : null;
        }
    }
}
