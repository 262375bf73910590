/*
 * Holds the Category, Question and Detail chosen in the job search referential, all settable, with
 * a read-only Attribute and GetAttributeReferential returning a referential detail.
 */
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;

namespace prinevio.Sources.Model.EnrichedActualization.JobSearch
{
    public interface IJobSearchContext
    {
        IReferentialDetail Category { get; set; }

        IReferentialDetail Question { get; set; }

        IReferentialDetail Detail { get; set; }

        IReferentialAttribute Attribute { get; }

        IReferentialDetail GetAttributeReferential();
    }
}
