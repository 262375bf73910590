/*
 * Base of the job-search answer attributes, holding the attribute type, a per-instance Id and the
 * preload state copied from IPreloadedInformation. Equality compares Type, Id, PreloadedId and
 * IsContested here, then asks the subclass through EqualsInternal to compare its own fields. The
 * four GetCount methods each return 0 or 1, so callers can total completed, user-filled, preloaded
 * and contested-preloaded answers; subclasses override them where their kind counts differently.
 */
using System;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Enums;
using prinevio.Sources.Model.EnrichedActualization.Preloaded;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute
{
    public abstract class AnswerDetailAttribute : IAnswerDetailAttribute
    {
        public AttributeType Type { get; }

        public Guid Id { get; }
        public bool IsPreloaded { get; }
        public string PreloadedId { get; }
        public bool IsContested { get;  set; }

        protected AnswerDetailAttribute(AttributeType type, IPreloadedInformation preloadedInfo)
        {
            Type = type;
            // A fresh Guid on each construction means two separately built attributes are never
            // equal; Clone keeps the Id through MemberwiseClone, so a clone equals its source.
            Id = Guid.NewGuid();
            // Without preload info, IsPreloaded and IsContested stay false and PreloadedId stays
            // null, so the attribute counts as user-filled.
            if (preloadedInfo != null)
            {
                IsPreloaded = preloadedInfo.IsPreloaded;
                PreloadedId = preloadedInfo.PreloadedId;
                IsContested = preloadedInfo.IsContested;
            }
        }

        public virtual IAnswerDetailAttribute Clone()
        {
            // Shallow copy: all fields, Id included, are copied as they are; subclasses cast the
            // result and set their own fields.
            return (IAnswerDetailAttribute)MemberwiseClone();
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
            var other = obj as IAnswerDetailAttribute;
            return other != null && (EqualsBase(other) && EqualsInternal(other));
        }

        public bool Equals(IAnswerDetailAttribute other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            return EqualsBase(other) && EqualsInternal(other);
        }

        private bool EqualsBase(IAnswerDetailAttribute other)
        {
            // IsPreloaded is not compared here.
            return Type == other.Type && Id == other.Id && PreloadedId == other.PreloadedId && IsContested == other.IsContested;
        }

        protected abstract bool EqualsInternal(IAnswerDetailAttribute other);

        public override int GetHashCode()
        {
            return this.GetGoodHashCode(Type, Id, PreloadedId, IsContested);
        }

        public virtual int GetCountCompleted()
        {
            // Counts as completed unless it was both preloaded and contested: preloaded and
            // contested gives 0, while preloaded only or not preloaded gives 1.
            if (!IsPreloaded || !IsContested)
            {
                return 1;
            }
            return 0;
        }

        public virtual int GetCountUserFilled()
        {
            if (!IsPreloaded)
            {
                return 1;
            }
            return 0;
        }

        public virtual int GetCountPreloaded()
        {
            if (!IsPreloaded)
            {
                return 0;
            }
            return 1;
        }

        public virtual int GetCountPreloadedContested()
        {
            // Returns 1 only when the attribute is both preloaded and contested, the one case
            // GetCountCompleted counts as 0.
            if (!IsPreloaded || !IsContested)
            {
                return 0;
            }
            return 1;
        }
    }
}
