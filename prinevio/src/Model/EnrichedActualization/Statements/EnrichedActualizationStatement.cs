/*
 * Defines question-and-answer statements that raise change notifications and compare by value. The
 * abstract base holds the question text and the answer state. The one-parameter generic adds an
 * AnswerDetail form model, and the two-parameter generic adds a SecondaryAnswerDetail on top of
 * that. Defaults, modification checks and copying pass from each level down to the form models it
 * owns, each level calling the one below first. Both Equals overloads go through the virtual
 * EqualsInternal, so on every level the most derived comparison decides.
 */
using prinevio.Sources.Model.Form;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using System;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.EnrichedActualization.Statements
{
    public abstract class EnrichedActualizationStatement : PeModelBase, IEnrichedActualizationStatement
    {
        /// <summary>
        /// Backing store for Answer; inside the class it is assigned only through the Answer
        /// setter, so each change raises a notification.
        /// </summary>
        private AnswerState _answer;

        public abstract void LoadDefaultValues();
        public abstract bool IsModified { get; }

        protected EnrichedActualizationStatement(string question)
        {
            Question = question;
        }

        public AnswerState Answer
        {
            get => _answer;
            set
            {
                _answer = value;
                OnPropertyChanged();
            }
        }

        public string Question { get; protected set; }

        /// <summary>
        /// Answer is copied through its setter and raises a change notification; Question is an
        /// auto-property and raises none.
        /// </summary>
        protected void CopyFrom(IEnrichedActualizationStatement statement)
        {
            Question = statement.Question;
            Answer = statement.Answer;
        }

        #region IEquatable implementation
        public override bool Equals(object obj)
        {
            // Because && binds before ||, this is true for the same instance, otherwise for any
            // IEnrichedActualizationStatement that the virtual EqualsInternal accepts; null fails
            // both branches.
            return obj != null && ReferenceEquals(this, obj) || obj is IEnrichedActualizationStatement statement && EqualsInternal(statement);
        }

        public bool Equals(IEnrichedActualizationStatement other)
        {
            return other != null && (ReferenceEquals(this, other) || EqualsInternal(other));
        }

        /// <summary>
        /// Compares question text and answer state only; derived levels override this to add their
        /// detail models.
        /// </summary>
        protected virtual bool EqualsInternal(IEnrichedActualizationStatement other)
        {
            return other.Question == Question && other.Answer == Answer;
        }

        public override int GetHashCode()
        {
            // Built from the same two values EqualsInternal compares, so statements that are equal
            // at this level share a hash.
            return this.GetGoodHashCode(Question, Answer);
        }
        #endregion IEquatable implementation
    }

    public class EnrichedActualizationStatement<T>
        : EnrichedActualizationStatement
        , IEnrichedActualizationStatement<T>
        where T
        : IFormModel
        , new()
    {
        private T _answerDetail;

        public EnrichedActualizationStatement(string question)
            : base(question)
        {
            // Goes through the setter, so OnPropertyChanged and the virtual OnAnswerDetailChanged
            // run during construction, before any derived constructor body.
            AnswerDetail = new T();
        }

        public T AnswerDetail
        {
            get => _answerDetail;
            set
            {
                _answerDetail = value;
                OnPropertyChanged();
                OnAnswerDetailChanged();
            }
        }

        public override void LoadDefaultValues()
        {
            AnswerDetail.LoadDefaultValues();
        }

        public override bool IsModified => AnswerDetail.IsModified;

        public void CopyFrom(IEnrichedActualizationStatement<T> statement)
        {
            base.CopyFrom(statement);
            // Detail values are copied into the existing AnswerDetail instance instead of
            // replacing it, so the AnswerDetail setter and OnAnswerDetailChanged do not run here.
            AnswerDetail.CopyFrom(statement.AnswerDetail);
        }
        protected override bool EqualsInternal(IEnrichedActualizationStatement other)
        {
            // Repeats the question and answer checks instead of calling the base, and also
            // requires other to carry a detail of the same T, compared with Equals; a statement
            // built on another T is never equal.
            return other is IEnrichedActualizationStatement<T> statement
                && statement.Question == Question
                && statement.Answer == Answer
                && Equals(statement.AnswerDetail, AnswerDetail);

        }

        public override int GetHashCode()
        {
            return this.GetGoodHashCode(Question, Answer, AnswerDetail);
        }

        public override bool Equals(object obj)
        {
            // Delegates to the base, whose call to EqualsInternal dispatches to the override on
            // this level.
            return base.Equals(obj);
        }

        /// <summary>
        /// Hook called after every AnswerDetail assignment, including the one in the constructor;
        /// it does nothing here.
        /// </summary>
        protected virtual void OnAnswerDetailChanged()
        {
        }
    }

    public class EnrichedActualizationStatement<T, V>
        : EnrichedActualizationStatement<T>
        , IEnrichedActualizationStatement<T, V>
        where T
        : IFormModel
        , new()
        where V
        : IFormModel
        , new()
    {
        private V _secondaryAnswerDetail;

        public EnrichedActualizationStatement(string question)
            : base(question)
        {
            // Runs after the base constructor has already created AnswerDetail, so both details
            // exist once construction ends.
            SecondaryAnswerDetail = new V();
        }

        public V SecondaryAnswerDetail
        {
            get => _secondaryAnswerDetail;
            set
            {
                _secondaryAnswerDetail = value;
                OnPropertyChanged();
                OnSecondaryAnswerDetailChanged();
            }
        }

        public override void LoadDefaultValues()
        {
            base.LoadDefaultValues();
            SecondaryAnswerDetail.LoadDefaultValues();
        }

        /// <summary>
        /// Counts as modified when either detail reports a change.
        /// </summary>
        public override bool IsModified => base.IsModified || SecondaryAnswerDetail.IsModified;

        public void CopyFrom(IEnrichedActualizationStatement<T, V> statement)
        {
            base.CopyFrom(statement);
            SecondaryAnswerDetail.CopyFrom(statement.SecondaryAnswerDetail);
        }

        protected override bool EqualsInternal(IEnrichedActualizationStatement other)
        {
            // Adds the secondary-detail check on top of the primary-level comparison; an other
            // built on only one type parameter fails the type test.
            return base.EqualsInternal(other)
                && other is IEnrichedActualizationStatement<T, V> statement
                && Equals(statement.SecondaryAnswerDetail, SecondaryAnswerDetail);
        }

        public override int GetHashCode()
        {
            return this.GetGoodHashCode(Question, Answer, AnswerDetail, SecondaryAnswerDetail);
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        protected virtual void OnSecondaryAnswerDetailChanged()
        {
        }
    }
}
