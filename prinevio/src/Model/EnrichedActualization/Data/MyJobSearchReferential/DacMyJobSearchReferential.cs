/*
 * Referential of job search categories keyed by string. The parameterless constructor starts with
 * an empty dictionary, while the other keeps whatever dictionary instance it is given, null
 * included.
 */
using System.Collections.Generic;

namespace prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential
{
    public class DacMyJobSearchReferential : IDacMyJobSearchReferential
    {
        public IDictionary<string, IReferentialDetail> Categories { get; }

        public DacMyJobSearchReferential()
        {
            Categories = new Dictionary<string, IReferentialDetail>();
        }

        public DacMyJobSearchReferential(IDictionary<string, IReferentialDetail> categories)
        {
            Categories = categories;
        }
    }
}
