/*
 * Models the disability and retirement question, whose two answer details share one type:
 * Disability maps onto AnswerDetail and Retirement onto SecondaryAnswerDetail. It also carries the
 * preloaded special situations and a flag for the retirement question. It supplies the counts that
 * the special-situations step adds up. Equality and hashing come from the generic base, so they
 * ignore the flag and the preloaded list.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.DisabilityAndRetirement;
using System.Collections.Generic;
using System.Linq;
using NormeZo.Utils.Clonables;
using NormeZo.Utils.Collections;

namespace prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations
{
    public class DisabilityAndRetirementStatement
        : EnrichedActualizationStatement<DisabilityAndRetirementAnswerDetail, DisabilityAndRetirementAnswerDetail>
        , IDisabilityAndRetirementStatement
    {
        public bool HasRetirementQuestion { get; set; }

        public ObservableList<IPreloadedSpecialSituation> PreloadedSpecialSituations { get; set; }

        /// <summary>
        /// These aliases read and write the base detail properties, so setting either one runs the
        /// base setter and its change hooks.
        /// </summary>
        public DisabilityAndRetirementAnswerDetail Disability { get => AnswerDetail; set => AnswerDetail = value; }
        public DisabilityAndRetirementAnswerDetail Retirement { get => SecondaryAnswerDetail; set => SecondaryAnswerDetail = value; }

        public DisabilityAndRetirementStatement(string question)
            : base(question)
        {
        }

        /// <summary>
        /// Adds a Disability notification so that bindings on the alias refresh when AnswerDetail
        /// is replaced.
        /// </summary>
        protected override void OnAnswerDetailChanged()
        {
            base.OnAnswerDetailChanged();
            OnPropertyChanged(nameof(Disability));
        }

        protected override void OnSecondaryAnswerDetailChanged()
        {
            base.OnSecondaryAnswerDetailChanged();
            OnPropertyChanged(nameof(Retirement));
        }

        public void CopyFrom(IDisabilityAndRetirementStatement statement)
        {
            base.CopyFrom(statement);
            HasRetirementQuestion = statement.HasRetirementQuestion;
            // The list reference is assigned and its items are not cloned as they are in Clone, so
            // after the copy both statements hold the same list object.
            PreloadedSpecialSituations = statement.PreloadedSpecialSituations;
        }

        public IDisabilityAndRetirementStatement Clone()
        {
            // Stays null when there is no list, and so does the clone's list, as the counters treat
            // null as empty.
            IEnumerable<IPreloadedSpecialSituation> listClone = PreloadedSpecialSituations?.Select(preloadedItem => (IPreloadedSpecialSituation)preloadedItem.Clone());

            // The details are copied through their Clone methods, and the initializer's alias
            // setters replace the default details created by the constructors.
            var statement = new DisabilityAndRetirementStatement(Question)
            {
                HasRetirementQuestion = HasRetirementQuestion,
                Answer = Answer,
                PreloadedSpecialSituations = listClone == null ? null : new ObservableList<IPreloadedSpecialSituation>(listClone),
                Disability = (DisabilityAndRetirementAnswerDetail)Disability.Clone(),
                Retirement = (DisabilityAndRetirementAnswerDetail)Retirement.Clone()
            };
            return statement;
        }
        public bool HasData()
        {
            // Any answer other than NOT_ANSWERED counts as data, including NO.
            return Answer != StatusUpdate.Declaration.AnswerState.NOT_ANSWERED;
        }

        public int GetCountSpecialSituations()
        {
            // Only a YES answer counts. Example: YES with only Disability modified gives 1, while
            // NO with both details modified gives 0.
            if (Answer != StatusUpdate.Declaration.AnswerState.YES)
            {
                return 0;
            }

            int count = 0;
            if (Disability.IsModified) { count++; }
            if (Retirement.IsModified) { count++; }
            return count;
        }

        public int GetCountPreloaded()
        {
            // A null list counts as zero.
            return PreloadedSpecialSituations?.Count ?? 0;
        }

        public int GetCountPreloadedContested()
        {
            return PreloadedSpecialSituations?.Count(item => item.IsContested) ?? 0;
        }
        public int GetCountPreloadedNotContested()
        {
            // Derived by subtraction: 5 preloaded with 2 contested gives 3, and a null list gives
            // 0 - 0 = 0.
            return GetCountPreloaded() - GetCountPreloadedContested();
        }
    }
}
