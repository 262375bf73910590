using System;
using System.Collections.Generic;
using System.Linq;
using prinevio.Sources.Extensions;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.TrainingAndInternship;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using NormeZo.Utils.Collections;
using NormeZo.Utils.Extensions;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations
{
    /// <summary>
    /// Statement with two answer details: the primary one is exposed as Training and the secondary
    /// one as Internship.
    /// </summary>
    public class TrainingAndInternshipStatement :
        EnrichedActualizationStatement<TrainingAndInternshipAnswerDetail, TrainingAndInternshipAnswerDetail>, ITrainingAndInternshipStatement
    {
        /// <summary>
        /// Obtient ou définit un booléen permettant de savoir si la réponse
        /// a la sous question sur la formation est présente
        /// </summary>
        public bool HasTrainingQuestion { get; set; }

        /// <summary>
        /// Obtient ou définit un booléen permettant de savoir si la réponse
        /// a la sous question sur l'alternance est présente
        /// </summary>
        public bool HasInternshipQuestion { get; set; }

        /// <summary>
        /// Obtient ou définit un booléen permettant de savoir si la réponse a la sous question sur la
        /// formation préchargée est présenet
        /// </summary>
        public bool HasPreloadedTrainingQuestion { get; set; }

        /// <summary>
        /// Obtient ou définit l'ensemble des situations particulières préchargées
        /// </summary>
        public ObservableList<IPreloadedSpecialSituation> PreloadedSpecialSituations { get; set; }

        /// <summary>
        /// Renvoit true si des formations étaient préchargées à l'actualisation
        /// </summary>
        public bool HasPreloadedTraining => PreloadedSpecialSituations != null && PreloadedSpecialSituations.Count > 0;

        /// <summary>
        /// Renvoit true si des formations préchargées ont été contestées
        /// </summary>
        public bool HasContestedPreloadedTraining => PreloadedSpecialSituations?.Any(ps => ps.IsContested) ?? false;

        /// <summary>
        /// Renvoit true si des formations préchargées n'ont pas été contestées
        /// </summary>
        public bool HasUncontestedPreloadedTraining => PreloadedSpecialSituations?.Any(ps => !ps.IsContested) ?? false;

        /// <summary>
        /// Obtient les situations particulières préchargées contestées
        /// </summary>
        public IEnumerable<IPreloadedSpecialSituation> ContestedPreloadedTraining =>
            PreloadedSpecialSituations?.Where(p => p.IsContested);

        /// <summary>
        /// Obtient les situations particulières préchargées non contestées
        /// </summary>
        public IEnumerable<IPreloadedSpecialSituation> UncontestedPreloadedTraining =>
            PreloadedSpecialSituations?.Where(ps => !ps.IsContested);

        public TrainingAndInternshipAnswerDetail Training
        {
            get { return AnswerDetail; }
            set { AnswerDetail = value; }
        }

        public TrainingAndInternshipAnswerDetail Internship
        {
            get { return SecondaryAnswerDetail; }
            set { SecondaryAnswerDetail = value; }
        }

        public TrainingAndInternshipStatement(string question) : base(question) { }

        protected override void OnAnswerDetailChanged()
        {
            base.OnAnswerDetailChanged();
            OnPropertyChanged(nameof(Training));
        }

        protected override void OnSecondaryAnswerDetailChanged()
        {
            base.OnSecondaryAnswerDetailChanged();
            OnPropertyChanged(nameof(Internship));
        }

        /// <summary>
        /// Preloaded situations are shared by reference here, not cloned; Clone is the method that
        /// gives an independent copy.
        /// </summary>
        public void CopyFrom(ITrainingAndInternshipStatement statement)
        {
            base.CopyFrom(statement);
            HasTrainingQuestion = statement.HasTrainingQuestion;
            HasPreloadedTrainingQuestion = statement.HasPreloadedTrainingQuestion;
            HasInternshipQuestion = statement.HasInternshipQuestion;
            PreloadedSpecialSituations = statement.PreloadedSpecialSituations;
        }

        public ITrainingAndInternshipStatement Clone()
        {
            // Null stays null in the clone instead of becoming an empty list, so EqualsPreloaded
            // still matches the source.
            IEnumerable<IPreloadedSpecialSituation> clonedSituations =
                PreloadedSpecialSituations?.Select(preloadedTraining => (IPreloadedSpecialSituation) preloadedTraining.Clone());

            return new TrainingAndInternshipStatement(Question)
            {
                HasTrainingQuestion = HasTrainingQuestion,
                HasPreloadedTrainingQuestion = HasPreloadedTrainingQuestion,
                HasInternshipQuestion = HasInternshipQuestion,
                Answer = Answer,
                PreloadedSpecialSituations = clonedSituations == null ? null : new ObservableList<IPreloadedSpecialSituation>(clonedSituations),
                Training = (TrainingAndInternshipAnswerDetail) Training.Clone(),
                Internship = (TrainingAndInternshipAnswerDetail) Internship.Clone(),
            };
        }

        public bool HasData()
        {
            // Any answer other than NOT_ANSWERED counts as data, including NO.
            return Answer != AnswerState.NOT_ANSWERED;
        }

        public int GetCountSpecialSituations()
        {
            // Details only count when the answer is YES; with any other answer, leftover modified
            // details give 0.
            if (Answer != AnswerState.YES)
            {
                return 0;
            }

            int count = 0;
            // Each detail adds at most one, so the result is 0, 1 or 2.
            if (Training.IsModified)
                count++;
            if (Internship.IsModified)
                count++;

            return count;
        }

        public int GetCountPreloaded()
        {
            // Null list gives 0.
            return PreloadedSpecialSituations?.Count(item => item.IsPreloaded) ?? 0;
        }

        public int GetCountPreloadedContested()
        {
            // Counts contested items whether or not IsPreloaded is set, unlike GetCountPreloaded.
            return PreloadedSpecialSituations?.Count(training => training.IsContested) ?? 0;
        }

        public int GetCountPreloadedNotContested()
        {
            // Example: 3 preloaded and 1 contested give 2.
            return GetCountPreloaded() - GetCountPreloadedContested();
        }

        protected override bool EqualsInternal(IEnrichedActualizationStatement other)
        {
            return base.EqualsInternal(other) &&
                other is ITrainingAndInternshipStatement specialSituations &&
                    EqualsPreloaded(specialSituations.PreloadedSpecialSituations);
        }

        /// <summary>
        /// Order-insensitive comparison: equal counts plus every other item found through Contains.
        /// Both null is equal; only one null is not.
        /// </summary>
        private bool EqualsPreloaded(ObservableList<IPreloadedSpecialSituation> otherPreloaded)
        {
            if (PreloadedSpecialSituations == null && otherPreloaded == null)
            {
                return true;
            }
            return PreloadedSpecialSituations != null && otherPreloaded != null &&
                PreloadedSpecialSituations.Count == otherPreloaded.Count &&
                    otherPreloaded.All(preloaded => PreloadedSpecialSituations.Contains(preloaded));
        }

        public override int GetHashCode()
        {
            // XOR with the base hash keeps objects that EqualsInternal finds equal on the same
            // base fields and preloaded list on the same hash.
            return base.GetHashCode() ^ this.GetGoodHashCode(PreloadedSpecialSituations);
        }
    }
}
