/*
 * Declares summary view models for job search attributes and their factory. CreateAll builds cells
 * from a list of answer attributes against one referential attribute, while Create builds a single
 * cell.
 */
using System.Collections.Generic;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Attribute
{
    public interface IJobSearchAttributeViewModel
    {
        string Title { get; }
        string AccessibleTitle { get; }
        bool IsPreloaded { get; }
        bool IsContested { get; }
        bool IsVisible { get; }
    }

    public interface IJobSearchAttributeViewModelFactory
    {
        IList<IJobSearchAttributeViewModel> CreateAll(
            IList<IAnswerDetailAttribute> attributes,
            IReferentialAttribute referential);

        /// <summary>
        /// The preloaded flag is supplied by the caller rather than read from the attribute passed
        /// in.
        /// </summary>
        IJobSearchAttributeViewModel Create(
            IAnswerDetailAttribute attribute,
            IReferentialAttribute attributeReferential,
            bool hasPreloadedAttribute);
    }
}
