/*
 * Dictionary of job-search answer details keyed by string, with deep copy and value-based
 * equality. Clone builds an empty dictionary and fills it through CopyFrom, which clones every
 * value. Equals compares entries key by key, regardless of insertion order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NormeZo.Utils.Clonables;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch
{
    public class JobSearchAnswerDetailDictionary : Dictionary<string, IJobSearchAnswerDetail>, IEquatable<JobSearchAnswerDetailDictionary>, IClonable<JobSearchAnswerDetailDictionary>
    {
        public new JobSearchAnswerDetailDictionary Clone()
        {
            var clone = new JobSearchAnswerDetailDictionary();
            clone.CopyFrom(this);
            return clone;
        }

        public void CopyFrom(JobSearchAnswerDetailDictionary answerDetail)
        {
            // Clearing first makes this a full replacement, so passing null leaves the dictionary
            // empty.
            Clear();
            if (answerDetail != null)
            {
                foreach (var KeyValuePair in answerDetail)
                {
                    // Each value is replaced by its Clone() result rather than shared; source
                    // values must be non-null, since Clone is called on each one.
                    Add(KeyValuePair.Key, KeyValuePair.Value.Clone());
                }
            }
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            var other = obj as JobSearchAnswerDetailDictionary;
            return other != null && EqualsInternal(other);
        }

        public bool Equals(JobSearchAnswerDetailDictionary other)
        {
            return other != null && (ReferenceEquals(this, other) || EqualsInternal(other));
        }

        private bool EqualsInternal(JobSearchAnswerDetailDictionary other)
        {
            var equals = true;
            // Differing counts fail at once; with equal counts, every key here must also exist in
            // other, so both hold the same key set.
            if (Count == other.Count)
            {
                foreach (var item in this)
                {
                    // A null value on either side fails the entry, so two dictionaries mapping the
                    // same key to null are unequal; {"a": x} and {"a": y} are equal only if
                    // x.Equals(y).
                    if (other.TryGetValue(item.Key, out IJobSearchAnswerDetail value) == true && item.Value != null && value != null && item.Value.Equals(value))
                    {
                        continue;
                    }
                    equals = false;
                    break;
                }
            }
            else
            {
                equals = false;
            }
            return equals;
        }

        public override int GetHashCode()
        {
            // The hash combines the values only; keys are not included.
            return this.GetGoodHashCode(Values.ToArray());
        }
    }
}
