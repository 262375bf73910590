/*
 * Maps preloaded special situations, which are either trainings or leaves, between transfer
 * objects and models. Lists of either kind come back as an ObservableList of the shared
 * IPreloadedSpecialSituation type, and single items can also be mapped.
 */
using System.Collections.Generic;
using System;
using NormeZo.Utils.Collections;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations;
using prinevio.Sources.Services.EnrichedActualization.Dto.SpecialSituations;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.AnswerDetail.SpecialSituations
{
    public interface IPreloadedSpecialSituationAssembler
    {
        ObservableList<IPreloadedSpecialSituation> FromDto(List<PreloadedTrainingDto> dtoList);

        IPreloadedSpecialSituation FromDto(PreloadedTrainingDto dto);

        /// <summary>
        /// Leave conversion, whether for a list or a single item, also takes whether the user is
        /// female and the declaration period dates; training conversion takes neither.
        /// </summary>
        ObservableList<IPreloadedSpecialSituation> FromDto(List<PreloadedLeaveDto> dto, bool isUserFemale, DateTime declarationPeriodStartDate, DateTime declarationPeriodEndDate);

        IPreloadedSpecialSituation FromDto(PreloadedLeaveDto dto, bool isUserFemale, DateTime declarationPeriodStartDate, DateTime declarationPeriodEndDate);

        /// <summary>
        /// Going back to DTOs, trainings and leaves each have their own method, and each takes a
        /// plain List of the shared model type.
        /// </summary>
        List<PreloadedTrainingDto> ToPreloadedTrainingDto(List<IPreloadedSpecialSituation> preloadedTrainingList);

        List<PreloadedLeaveDto> ToPreloadedLeaveDto(List<IPreloadedSpecialSituation> preloadedLeaveList);
    }
}
