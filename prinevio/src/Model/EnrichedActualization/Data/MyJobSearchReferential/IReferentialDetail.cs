/*
 * Node of the referential tree. Each detail has a code, a title, an editability flag, an attribute
 * and child details keyed by string, with HasAttribute and HasDetails to test for the last two.
 */
using System.Collections.Generic;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;

namespace prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential
{
    public interface IReferentialDetail
    {
        string Code { get; }

        string Title { get; }

        bool IsNotEditable { get; }

        IReferentialAttribute Attribute { get; }

        IDictionary<string, IReferentialDetail> Details { get; }

        bool HasAttribute();

        bool HasDetails();
    }
}
