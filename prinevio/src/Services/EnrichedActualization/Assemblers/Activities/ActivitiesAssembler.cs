/*
 * Builds the activities DTO from a "my activities" statement and the connected user. It copies the
 * statement's answer, then converts each primary answer detail through the period assembler and
 * each secondary answer detail through the preloaded-activity assembler, keeping source order.
 * Both assemblers are injected once and used only inside From.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NormeZo.Utils.Converters;
using NormeZo.Utils.Extensions;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Data.User;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyActivities;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.ActivityPeriod;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.PreloadedActivities;
using prinevio.Sources.Services.EnrichedActualization.Dto.Activities;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.Activities
{
    /// <summary>
    /// Le DTO assembleur des activités.
    /// </summary>
    public class ActivitiesAssembler : IActivitiesAssembler
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivitiesAssembler"/> class.
        /// </summary>
        /// <param name="periodAssembler"></param>
        /// <param name="preloadedActivityAssembler"></param>
        public ActivitiesAssembler(IActivityPeriodAnswerDetailAssembler periodAssembler, IPreloadedActivityAssembler preloadedActivityAssembler)
        {
            // Neither collaborator is null-checked here, so a null assembler only fails when From
            // reaches a non-empty collection that needs it.
            _periodAssembler = periodAssembler;
            _preloadedActivityAssembler = preloadedActivityAssembler;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Convertit un statement en DTO.
        /// </summary>
        /// <param name="data">La déclaration à mappper</param>
        /// <param name="user">L'utilisateur connecté.</param>
        /// <returns>Le DTO des activités.</returns>
        public ActivitiesDto From(IMyActivitiesStatement data, IDacUser user)
        {
            // A missing statement or user yields null rather than an empty DTO, so callers must
            // handle null.
            if (data == null || user == null)
            {
                return null;
            }

            var dto = new ActivitiesDto
            {
                MyActivitiesAnswer = data.Answer
            };

            // When the detail list is null or empty, Activities is not assigned here, so consumers
            // see no list rather than an empty one.
            if (data.AnswerDetail != null && data.AnswerDetail.Count > 0)
            {
                // Capacity equals the source count because each detail produces exactly one entry,
                // in the same order.
                dto.Activities = new List<ActivityDto>(data.AnswerDetail.Count);
                foreach (var answerDetail in data.AnswerDetail)
                {
                    // A null detail makes the period assembler return null, which is added as a
                    // null entry rather than skipped.
                    dto.Activities.Add(_periodAssembler.From(answerDetail, user));
                }
            }

            // Secondary details follow the same rule, filling PreloadedActivities only when at
            // least one exists.
            if (data.SecondaryAnswerDetail != null && data.SecondaryAnswerDetail.Count > 0)
            {
                dto.PreloadedActivities = new List<PreloadedActivityDto>(data.SecondaryAnswerDetail.Count);
                foreach (var activity in data.SecondaryAnswerDetail)
                {
                    dto.PreloadedActivities.Add(_preloadedActivityAssembler.From(activity, user));
                }
            }

            return dto;
        }

        #endregion

        #region Fields

        private readonly IActivityPeriodAnswerDetailAssembler _periodAssembler;
        private readonly IPreloadedActivityAssembler _preloadedActivityAssembler;

        #endregion
    }
}
