/*
 * Declares a one-way conversion from a job-search attribute transfer object into a referential
 * attribute model. No reverse method is declared.
 */
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;
using prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearchReferential;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearchReferential
{
    public interface IReferentialAttributeAssembler
    {
        /// <summary>
        /// Besides the source, the caller supplies whether the attribute can appear more than once
        /// and the label for its add button.
        /// </summary>
        IReferentialAttribute To(MyJobSearchAttributeDto source, bool canHaveMultipleAttributes, string addButtonLabel);
    }
}
