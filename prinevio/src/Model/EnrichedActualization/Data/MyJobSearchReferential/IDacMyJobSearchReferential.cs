/*
 * Read access to the job search categories, keyed by string.
 */
using System.Collections.Generic;

namespace prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential
{
    public interface IDacMyJobSearchReferential
    {
        IDictionary<string, IReferentialDetail> Categories { get; }
    }
}
