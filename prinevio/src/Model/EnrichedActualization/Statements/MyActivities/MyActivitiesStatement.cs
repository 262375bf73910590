/*
 * Statement for the activities step with two collections: declared activity periods as the main
 * detail and preloaded activities as the secondary one, plus totals indicators. CopyFrom from a
 * DTO builds each collection with its assembler, sorts it with one shared comparator and copies it
 * into the existing collections. It also switches the question text when preloaded activities
 * exist and overlays any indicator values the DTO carries. The statement-to-statement CopyFrom and
 * Clone clone the indicators, so two statements never share one indicators object.
 */
using System;
using System.Linq;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.ActivityPeriod;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.PreloadedActivities;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Data.User;
using prinevio.Sources.Res;
using prinevio.Sources.Services.EnrichedActualization.Assemblers.Activities;
using prinevio.Sources.Services.EnrichedActualization.Dto;

namespace prinevio.Sources.Model.EnrichedActualization.Statements.MyActivities
{
    public class MyActivitiesStatement : EnrichedActualizationStatement<AnswerDetailCollection<IActivityPeriodAnswerDetail>, AnswerDetailCollection<IPreloadedActivity>>, IMyActivitiesStatement
    {
        private readonly IActivityPeriodAnswerDetailAssembler _answerDetailAssembler;
        private readonly IPreloadedActivityAssembler _preloadedActivityAssembler;
        private readonly IActivityPeriodAnswerDetailComparator _answerDetailsComparator;

        /// <summary>
        /// Starts as a fresh instance, so TotalSalary is -1 until a DTO or a copied statement
        /// supplies a value.
        /// </summary>
        public MyActivitiesIndicators TotalsIndicators { get; set; }

        public MyActivitiesStatement(
            IActivityPeriodAnswerDetailAssembler answerDetailAssembler,
            IPreloadedActivityAssembler preloadedActivityAssembler,
            IActivityPeriodAnswerDetailComparator answerDetailsComparator,
            string question)
            : base(question)
        {
            this._answerDetailAssembler = answerDetailAssembler;
            this._preloadedActivityAssembler = preloadedActivityAssembler;
            this._answerDetailsComparator = answerDetailsComparator;
            TotalsIndicators = new MyActivitiesIndicators();
        }

        /// <summary>
        /// False only when the statement is NOT_ANSWERED and both the declared and preloaded
        /// collections are empty.
        /// </summary>
        public bool HasData()
        {
            return Answer != StatusUpdate.Declaration.AnswerState.NOT_ANSWERED ||
                   AnswerDetail.Any() ||
                   SecondaryAnswerDetail.Any();
        }

        public void CopyFrom(IDacUser user, EnrichedActualizationDeclarationDto declarationDto,
            DateTime declarationPeriodStartDate, DateTime declarationPeriodEndDate)
        {
            if (declarationDto == null)
            {
                return;
            }
            // Answer is set even when Activities is null; AnswerDetail.CopyFrom still runs, with
            // an empty collection.
            Answer = declarationDto.MyActivitiesAnswer;

            var answerDetails = new AnswerDetailCollection<IActivityPeriodAnswerDetail>();
            if (declarationDto.Activities != null)
            {
                foreach (var activityDto in declarationDto.Activities)
                {
                    // The user and the declaration period bounds are handed to the assembler for
                    // every activity.
                    answerDetails.Add(_answerDetailAssembler.To(activityDto, user, declarationPeriodStartDate,
                        declarationPeriodEndDate));
                }

                // Sorting happens before the copy, so AnswerDetail receives the periods in
                // comparator order.
                answerDetails.Sort(_answerDetailsComparator.Compare);
            }

            AnswerDetail.CopyFrom(answerDetails);

            var preloadedActivities = new AnswerDetailCollection<IPreloadedActivity>();
            if (declarationDto.PreloadedActivities != null)
            {
                foreach (var preloadedActivityDto in declarationDto.PreloadedActivities)
                {
                    preloadedActivities.Add(_preloadedActivityAssembler.To(preloadedActivityDto, user,
                        declarationPeriodStartDate, declarationPeriodEndDate));
                }

                // Preloaded items are ordered by comparing their inner Activity with the same
                // comparator, so both lists follow one ordering.
                preloadedActivities.Sort((item1, item2) =>
                {
                    return _answerDetailsComparator.Compare(item1.Activity, item2.Activity);
                });
            }

            SecondaryAnswerDetail.CopyFrom(preloadedActivities);
            // The question text changes only when preloaded items exist; otherwise the current
            // Question is kept as it is.
            if (SecondaryAnswerDetail.Count > 0)
            {
                Question = AppResources.EnrichedActualizationMyActivitiesQuestionWhenHasPreloadedLabel;
            }

            // A DTO with no Indicators, or with Indicators but no MyActivitiesIndicators, skips
            // the indicator update entirely.
            CopyFromIndicators(declarationDto.Indicators?.MyActivitiesIndicators);
        }

        public void CopyFrom(IMyActivitiesStatement statement)
        {
            base.CopyFrom(statement);
            // The source's indicators are cloned, not shared, so later edits on either statement
            // stay separate.
            TotalsIndicators = (MyActivitiesIndicators) statement.TotalsIndicators.Clone();
        }

        /// <summary>
        /// Overlays only the fields the DTO supplies and keeps the rest. Example: a DTO carrying
        /// only FeesCount 3, applied to fresh indicators, gives TotalSalary -1,
        /// TotalWorkedHoursCount 0, FeesCount 3 and WorkedHoursCount 0.
        /// </summary>
        private void CopyFromIndicators(MyActivitiesIndicatorsDto dto)
        {
            if (dto == null)
            {
                return;
            }

            if (dto.TotalSalary.HasValue)
            {
                TotalsIndicators.TotalSalary = dto.TotalSalary.Value;
            }

            if (dto.TotalWorkedHoursCount.HasValue)
            {
                TotalsIndicators.TotalWorkedHoursCount = dto.TotalWorkedHoursCount.Value;
            }

            if (dto.FeesCount.HasValue)
            {
                TotalsIndicators.FeesCount = dto.FeesCount.Value;
            }

            if (dto.WorkedHoursCount.HasValue)
            {
                TotalsIndicators.WorkedHoursCount = dto.WorkedHoursCount.Value;
            }
        }

        /// <summary>
        /// Reuses the same assembler and comparator instances, passes the current Question, and
        /// clones both collections and the indicators.
        /// </summary>
        public IMyActivitiesStatement Clone()
        {
            return new MyActivitiesStatement(_answerDetailAssembler, _preloadedActivityAssembler, _answerDetailsComparator, Question)
            {
                Answer = Answer,
                AnswerDetail = (AnswerDetailCollection<IActivityPeriodAnswerDetail>) AnswerDetail.Clone(),
                SecondaryAnswerDetail = (AnswerDetailCollection<IPreloadedActivity>) SecondaryAnswerDetail.Clone(),
                TotalsIndicators = (MyActivitiesIndicators) TotalsIndicators.Clone()
            };
        }
    }
}
