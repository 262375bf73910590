/*
 * Referential attribute that lists the checkbox choices available for it, each with a code and a
 * label.
 */
using System.Collections.Generic;

namespace prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute
{
    public interface ICheckboxReferentialAttribute : IReferentialAttribute
    {
        IEnumerable<ICheckboxChoiceItem> Choices { get; }
    }
}
