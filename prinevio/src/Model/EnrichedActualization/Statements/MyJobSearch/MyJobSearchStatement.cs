/*
 * Holds a job-search statement as a dictionary of per-question answer details and derives its
 * totals from it. CopyFrom replaces the dictionary with a freshly built one and then raises
 * AnswerDetailChanged, and Clone is built on CopyFrom. Equality and hashing look only at the
 * dictionary. Each counter sums the matching count over the dictionary's values.
 */
using JetBrains.Annotations;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using System;
using System.Linq;
using NormeZo.Utils.Extensions;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.EnrichedActualization.Statements.MyJobSearch
{
    public class MyJobSearchStatement : IMyJobSearchStatement
    {
        public event EventHandler AnswerDetailChanged;

        public JobSearchAnswerDetailDictionary AnswerDetail { get; set; }


        /// <summary>
        /// The event raised by CopyFrom fires on the new object, which has no subscribers yet.
        /// </summary>
        public IMyJobSearchStatement Clone()
        {
            MyJobSearchStatement clonedStatement = new MyJobSearchStatement();
            clonedStatement.CopyFrom(this);

            return clonedStatement;
        }

        /// <summary>
        /// A null source, or one without a dictionary, sets AnswerDetail to null; otherwise a new
        /// dictionary object is filled, so the two statements never share one. The event is raised
        /// in both cases, even if nothing changed.
        /// </summary>
        public void CopyFrom(IMyJobSearchStatement statement)
        {
            if (statement?.AnswerDetail == null)
            {
                AnswerDetail = null;
            }
            else
            {
                AnswerDetail = new JobSearchAnswerDetailDictionary();
                AnswerDetail.CopyFrom(statement.AnswerDetail);
            }

            AnswerDetailChanged?.Invoke(this, EventArgs.Empty);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (ReferenceEquals(this, obj))
                return true;

            // Any IMyJobSearchStatement implementation can compare equal, not only this class.
            return obj is IMyJobSearchStatement statement && EqualsInternal(statement);
        }

        public bool Equals(IMyJobSearchStatement other)
        {
            return other != null && (ReferenceEquals(this, other) || EqualsInternal(other));
        }

        private bool EqualsInternal(IMyJobSearchStatement other)
        {
            // Two null dictionaries are equal; otherwise the dictionary's own Equals decides.
            return Equals(AnswerDetail, other.AnswerDetail);
        }

        public override int GetHashCode()
        {
            // Hashes the same single value that equality compares.
            return this.GetGoodHashCode(AnswerDetail);
        }

        public int GetCountCompleted()
        {
            // A null dictionary and an empty one both give 0; values reporting 2 and 3 give 5.
            return AnswerDetail?.Values?.Sum(questionAnswerDetail => questionAnswerDetail.GetCountCompleted())
                ?? default(int);
        }

        public int GetCountUserFilled()
        {
            return AnswerDetail?.Values?.Sum(questionAnswerDetail => questionAnswerDetail.GetCountUserFilled())
                ?? default(int);
        }

        public int GetCountPreloaded()
        {
            return AnswerDetail?.Values?.Sum(questionAnswerDetail => questionAnswerDetail.GetCountPreloaded())
                ?? default(int);
        }

        public int GetCountPreloadedContested()
        {
            return AnswerDetail?.Values?.Sum(questionAnswerDetail => questionAnswerDetail.GetCountPreloadedContested())
                ?? default(int);
        }

        public bool HasData()
        {
            // False for a null or empty dictionary.
            return AnswerDetail != null && AnswerDetail.Any();
        }
    }
}
