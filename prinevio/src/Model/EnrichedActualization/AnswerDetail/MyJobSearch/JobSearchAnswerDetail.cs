/*
 * Models one job search answer category. It can be a root holding child details keyed by code, a
 * leaf holding attributes, or a leaf marked preloaded through its hidden preloaded attributes. The
 * constructor derives IsPreloaded and then IsContested from the attributes. Every counting method
 * checks the same three cases in a fixed order: child details first, then the preloaded flag, then
 * attributes. Clone builds a bare instance and fills it through CopyFrom, which clones each
 * attribute, while equality and the hash both use all six data members.
 */
using NormeZo.Utils.Clonables;
using System;
using System.Collections.Generic;
using System.Linq;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using NormeZo.Utils.Extensions.Objects;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Enums;
using Plugin.Settings.Abstractions;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch
{
    public class JobSearchAnswerDetail : IJobSearchAnswerDetail, IEquatable<IJobSearchAnswerDetail>, IClonable<IJobSearchAnswerDetail>
    {
        public string Code { get; private set; }
        public string DomainCode { get; private set; }
        public List<IAnswerDetailAttribute> Attributes { get; set; }
        /// <summary>
        /// Never null after construction, because a null dictionary passed in is replaced by an
        /// empty one, and HasDetails and the counts rely on that.
        /// </summary>
        public JobSearchAnswerDetailDictionary Details { get; }
        /// <summary>
        /// Derived once in the constructor, and afterwards changed only by CopyFrom.
        /// </summary>
        public bool IsPreloaded { get; private set; }
        public bool IsContested { get; set; }

        public JobSearchAnswerDetail(string code, string domainReferentialCode, List<IAnswerDetailAttribute> attributes, JobSearchAnswerDetailDictionary details)
        {
            if (string.IsNullOrWhiteSpace(code))
            {
                throw new ArgumentException("Job search category code cannot be null or white-space.", nameof(code));
            }

            Code = code;
            DomainCode = domainReferentialCode;
            Attributes = attributes;
            Details = details ?? new JobSearchAnswerDetailDictionary();
            // IsPreloaded must be assigned before BuildIsContested runs, because that method
            // returns false whenever IsPreloaded is false.
            IsPreloaded = BuildIsPreloaded();
            IsContested = BuildIsContested();
        }

        public IJobSearchAnswerDetail Clone()
        {
            // With null attributes and details the new instance has an empty dictionary and false
            // flags, and CopyFrom then overwrites all of them from this instance.
            var answerDetail = new JobSearchAnswerDetail(Code, null, null, null);
            answerDetail.CopyFrom(this);

            return answerDetail;
        }

        public void CopyFrom(IJobSearchAnswerDetail answerDetail)
        {
            Code = answerDetail.Code;
            DomainCode = answerDetail.DomainCode;
            IsPreloaded = answerDetail.IsPreloaded;
            IsContested = answerDetail.IsContested;

            // Details has no setter, so the source entries are copied into the existing dictionary
            // rather than replacing it.
            Details.CopyFrom(answerDetail.Details);

            if (answerDetail.Attributes != null)
            {
                // Each attribute is cloned, so edits to the copy's attributes do not reach the
                // source.
                Attributes = answerDetail.Attributes.Select(attribute => attribute.Clone()).ToList();
            }
            else
            {
                Attributes = null;
            }
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (this == obj)
            {
                return true;
            }

            return obj is IJobSearchAnswerDetail other && EqualsInternal(other);
        }

        public bool Equals(IJobSearchAnswerDetail other)
        {
            return other != null && (this == other || EqualsInternal(other));
        }

        private bool EqualsInternal(IJobSearchAnswerDetail other)
        {
            return Code == other.Code &&
                   DomainCode == other.DomainCode &&
                   Details.Equals(other.Details) &&
                   IsPreloaded == other.IsPreloaded &&
                   IsContested == other.IsContested &&
                   EqualsAttributes(other.Attributes);
        }

        /// <summary>
        /// Compares the lists as unordered: the counts must match, and every attribute of the other
        /// list must be found through Contains, which uses the attributes' own Equals, so [a, b]
        /// matches [b, a]. A null list matches only another null list.
        /// </summary>
        public bool EqualsAttributes(List<IAnswerDetailAttribute> otherAttributes)
        {
            if (Attributes == null && otherAttributes == null)
            {
                return true;
            }

            if (Attributes != null && otherAttributes != null && Attributes.Count == otherAttributes.Count)
            {
                foreach (var otherAttribute in otherAttributes)
                {
                    if (!Attributes.Contains(otherAttribute))
                    {
                        return false;
                    }
                }

                return true;
            }

            return false;
        }

        public override int GetHashCode() => ObjectHashCodeExtensions.GetGoodHashCode(this, Code, DomainCode, Attributes, Details, IsPreloaded, IsContested);

        #region methods

        /// <summary>
        /// A root sums the per-child count of its details. A preloaded leaf gives 1 unless it is
        /// contested. An attribute leaf adds its attributes' counts to its uncontested preloaded
        /// number attributes. A leaf with neither details nor attributes gives 0 here.
        /// </summary>
        public int GetCountCompleted()
        {
            if (HasDetails())
            {
                return Details.Sum(detailEntry => GetCountCompleted(detailEntry.Value));
            }

            if (IsPreloaded)
            {
                if (!IsContested)
                {
                    return 1;
                }
                return 0;
            }

            if (HasAttributes())
            {
                var preloadedNumberAttributesCount = GetPreloadedNumberAttributesCount(Attributes, false);
                return Attributes.Sum(attribute => attribute.GetCountCompleted()) + preloadedNumberAttributesCount;
            }

            return 0;
        }

        /// <summary>
        /// Per-child variant used by the root. A child with attributes counts as at least one
        /// completed item, and a child with no details, no preloaded flag and no attributes counts
        /// as exactly one. For example, a child whose attributes sum to 0 still yields 1.
        /// </summary>
        private int GetCountCompleted(IJobSearchAnswerDetail detail)
        {
            if (detail.HasDetails())
            {
                return detail.Details.Sum(detailEntry => GetCountCompleted(detailEntry.Value));
            }

            if(detail.IsPreloaded)
            {
                if (!detail.IsContested)
                {
                    return 1;
                }
                return 0;
            }

            if (detail.HasAttributes())
            {
                var preloadedNumberAttributesCount = GetPreloadedNumberAttributesCount(detail.Attributes, false);
                var attributesCompletedCount = detail.Attributes.Sum(attribute => attribute.GetCountCompleted());
                var completedCount = attributesCompletedCount + preloadedNumberAttributesCount;
                return Math.Max(1, completedCount);
            }

            return 1;
        }

        /// <summary>
        /// Preloaded leaves contribute nothing, and a leaf without attributes counts as a single
        /// user-filled item.
        /// </summary>
        public int GetCountUserFilled()
        {
            if (HasDetails())
            {
                // root category must not take count into consideration sperately
                return Details.Sum(detailEntry => detailEntry.Value.GetCountUserFilled());
            }

            if (IsPreloaded)
            {
                return 0;
            }

            if (HasAttributes())
            {
                return Attributes.Sum(attribute => attribute.GetCountUserFilled());
            }

            return 1;
        }

        public int GetCountPreloaded()
        {
            if (HasDetails())
            {
                // root category contains only category details
                return Details.Sum(detailEntry => detailEntry.Value.GetCountPreloaded());
            }

            if (IsPreloaded)
            {
                return 1;
            }

            if (HasAttributes())
            {
                return Attributes.Sum(attribute => attribute.GetCountPreloaded());
            }

            return 0;
        }

        /// <summary>
        /// Mirrors the completed count for contested data: a preloaded leaf gives 1 only when
        /// contested, and an attribute leaf adds its preloaded number attributes only when all of
        /// them are contested.
        /// </summary>
        public int GetCountPreloadedContested()
        {
            if (HasDetails())
            {
                // root category contains only category details
                return Details.Sum(detailEntry => detailEntry.Value.GetCountPreloadedContested());
            }

            if (IsPreloaded)
            {
                if (!IsContested)
                {
                    return 0;
                }
                return 1;
            }

            if (HasAttributes())
            {
                var preloadedNumberAttributesCount = GetPreloadedNumberAttributesCount(Attributes, true);
                return Attributes.Sum(attribute => attribute.GetCountPreloadedContested()) + preloadedNumberAttributesCount;
            }

            return 0;
        }

        public IJobSearchAnswerDetail GetDetailByCode(string code)
        {
            // When no entry matches, TryGetValue leaves detail at its default, so the method
            // returns null.
            Details.TryGetValue(code, out var detail);
            return detail;
        }

        /// <summary>
        /// A list that is present but empty still counts as having attributes.
        /// </summary>
        public bool HasAttributes() => Attributes != null;

        public bool HasDetails() => Details.Count > 0;

        private bool BuildIsPreloaded()
        {
            if (Attributes == null)
            {
                return false;
            }

            // Only an attribute that is flagged preloaded and is of type HIDDEN_PRELOADED makes
            // the whole detail preloaded.
            var isPreload = Attributes.Any(attribute => attribute.IsPreloaded && attribute.Type == AttributeType.HIDDEN_PRELOADED);
            return isPreload;
        }

        private bool BuildIsContested()
        {
            if (Attributes == null)
            {
                return false;
            }

            if (!IsPreloaded)
            {
                return false;
            }

            var preloadedAttributes = Attributes.FindAll(attribute => attribute.IsPreloaded && attribute.Type == AttributeType.HIDDEN_PRELOADED);

            // The detail is contested only if every hidden preloaded attribute is contested. The
            // list cannot be empty here, because IsPreloaded being true means at least one such
            // attribute exists.
            var isContested = preloadedAttributes.All(attribute => attribute.IsContested);
            return isContested;
        }

        /// <summary>
        /// Treats the preloaded PRELOADED_NUMBER attributes as one group: either all of them count
        /// as contested or all count as completed. With three such attributes of which two are
        /// contested, not all are contested, so the completed count gets 3 and the contested count
        /// gets 0; with all three contested the results are 0 and 3.
        /// </summary>
        private int GetPreloadedNumberAttributesCount(List<IAnswerDetailAttribute> attributes, bool wantContestedCount)
        {
            var preloadedNumberAttributes = attributes?.FindAll(attribute => attribute.IsPreloaded && attribute.Type == AttributeType.PRELOADED_NUMBER);

            if (preloadedNumberAttributes == null || preloadedNumberAttributes.Count == 0)
            {
                return 0;
            }

            var isContested = preloadedNumberAttributes.All(attribute => attribute.IsContested);

            if (wantContestedCount)
            {
                if (!isContested)
                {
                    return 0;
                }
                return preloadedNumberAttributes.Count;
            }

            if (!isContested)
            {
                return preloadedNumberAttributes.Count;
            }

            return 0;
        }

        #endregion
    }
}
