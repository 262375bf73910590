/*
 * Base for every referential attribute: the type is fixed at construction, while the
 * multiple-attribute flag and add-button label are settable. HasRequiredProperties is false unless
 * a subclass overrides it.
 */
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Enums;

namespace prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute
{
    public abstract class ReferentialAttribute: IReferentialAttribute
    {
        public AttributeType Type { get; }
        public bool CanHaveMultipleAttributes { get; set; }
        public string AddButtonLabel { get; set; }
        public virtual bool HasRequiredProperties => false;

        protected ReferentialAttribute(AttributeType type)
        {
            Type = type;
        }
    }
}
