/*
 * Converts the "other actions" statement, which records whether other actions were taken and a
 * confidence level, between model and DTO. Confidence levels travel in the DTO as string codes "1"
 * to "6". These are translated through a static two-way mapper shared by both directions. To
 * builds the statement through the injected factory and fills its answer state, flag and
 * confidence level, treating a null DTO as unanswered.
 */
using NormeZo.Utils.Converters;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyOtherActions;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearch;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearch
{
    public class MyOtherActionsAssembler : IMyOtherActionsAssembler
    {
        /// <summary>
        /// The codes run from Highest at "1" to DoNotWishToAnswer at "6". Unknown has no code, so
        /// on the way in a code outside this table maps to Unknown through ToConfidenceLevel.
        /// </summary>
        private static readonly TwoWayMapper<string, ConfidenceLevel> _confidenceLevelMapper =
            new TwoWayMapper<string, ConfidenceLevel>
            {
                {"1", ConfidenceLevel.Highest},
                {"2", ConfidenceLevel.High},
                {"3", ConfidenceLevel.Average},
                {"4", ConfidenceLevel.Low},
                {"5", ConfidenceLevel.NotAtAll},
                {"6", ConfidenceLevel.DoNotWishToAnswer},
            };

        private readonly IMyOtherActionsStatementFactory _factory;

        public MyOtherActionsAssembler(IMyOtherActionsStatementFactory factory)
        {
            _factory = factory;
        }

        public OtherActionsDto From(IMyOtherActionsStatement statement)
        {
            if (statement == null)
            {
                return null;
            }

            return new OtherActionsDto()
            {
                HasOtherActions = statement.AnswerDetail.HasOtherActions,
                ConfidenceLevel = _confidenceLevelMapper.FromOrDefault(statement.AnswerDetail.ConfidenceLevel),
            };
        }

        public IMyOtherActionsStatement To(OtherActionsDto dto)
        {
            // The factory's statement must already carry a non-null AnswerDetail, since it is
            // written to without a check.
            IMyOtherActionsStatement statement = _factory.Create();
            statement.Answer = ToAnswerState(dto?.HasOtherActions);
            statement.AnswerDetail.HasOtherActions = dto?.HasOtherActions;
            statement.AnswerDetail.ConfidenceLevel = ToConfidenceLevel(dto?.ConfidenceLevel);
            return statement;
        }

        /// <summary>
        /// Maps a three-state flag onto the answer state: null gives NOT_ANSWERED, false gives NO
        /// and true gives YES.
        /// </summary>
        private static AnswerState ToAnswerState(bool? hasOtherActionsAnser)
        {
            if (hasOtherActionsAnser == null)
            {
                return AnswerState.NOT_ANSWERED;
            }

            return hasOtherActionsAnser == false
                ? AnswerState.NO
                : AnswerState.YES;
        }

        private static ConfidenceLevel ToConfidenceLevel(string confidenceLevelCode)
        {
            // Null is checked first so the mapper is never looked up with a null key. Example: "3"
            // gives Average, "9" gives Unknown, and null gives Unknown.
            return confidenceLevelCode != null
                ? _confidenceLevelMapper.ToOrDefault(confidenceLevelCode, ConfidenceLevel.Unknown)
                : ConfidenceLevel.Unknown;
        }
    }
}
