/*
 * Root of the job search referential: top-level categories keyed by string.
 */
using System.Collections.Generic;

namespace prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential
{
    public interface IDacMyJobSearchReferential
    {
        IDictionary<string, IReferentialDetail> Categories { get; }
    }
}
