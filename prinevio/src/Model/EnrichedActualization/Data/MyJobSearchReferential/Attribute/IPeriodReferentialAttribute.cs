/*
 * Period attribute description with settable dates and IsPeriodRequired; DateEnd is nullable while
 * DateBegin is not.
 */
using System;

namespace prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute
{
    public interface IPeriodReferentialAttribute : IReferentialAttribute
    {
        bool IsPeriodRequired { get; set; }

        DateTime DateBegin { get; set; }

        DateTime? DateEnd { get; set; }
    }
}
