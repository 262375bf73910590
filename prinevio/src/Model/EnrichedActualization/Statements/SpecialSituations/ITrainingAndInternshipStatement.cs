/*
 * Special-situations statement for training and internship. It has a question flag for each, flags
 * for preloaded training split by contested state, and two answer slots. Unlike Sick, Birth,
 * Disability and Retirement, the Training and Internship slots have setters, so callers can
 * replace the answer objects themselves.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.TrainingAndInternship;

namespace prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations
{
    public interface ITrainingAndInternshipStatement : ISpecialSituationsStatement<ITrainingAndInternshipStatement, TrainingAndInternshipAnswerDetail>
    {
        bool HasTrainingQuestion { get; }
        bool HasInternshipQuestion { get; }

        bool HasPreloadedTrainingQuestion { get; }
        bool HasPreloadedTraining { get; }
        bool HasContestedPreloadedTraining { get; }
        bool HasUncontestedPreloadedTraining { get; }

        /// <summary>
        /// Written with full System.Collections.Generic names because this file has no using for
        /// that namespace.
        /// </summary>
        System.Collections.Generic.IEnumerable<IPreloadedSpecialSituation> ContestedPreloadedTraining { get; }
        System.Collections.Generic.IEnumerable<IPreloadedSpecialSituation> UncontestedPreloadedTraining { get; }

        TrainingAndInternshipAnswerDetail Training { get; set; }
        TrainingAndInternshipAnswerDetail Internship { get; set; }

        void CopyFrom(ITrainingAndInternshipStatement statement);
    }
}
