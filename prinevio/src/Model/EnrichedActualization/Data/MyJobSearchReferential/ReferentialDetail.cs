/*
 * Node of the job search referential tree: a code, a title, an optional attribute and child
 * details keyed by string. The shorter constructor marks the node as editable. HasAttribute is
 * false for a null attribute.
 */
using System.Collections.Generic;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;

namespace prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential
{
    public class ReferentialDetail : IReferentialDetail
    {
        public string Code { get; }
        public string Title { get; }
        public bool IsNotEditable { get; }
        public IReferentialAttribute Attribute { get; }
        public IDictionary<string, IReferentialDetail> Details { get; }

        public ReferentialDetail(string code, string title, IReferentialAttribute attribute,
             IDictionary<string, IReferentialDetail> details ) : this(code, title, false, attribute, details)
        {
        }
        public ReferentialDetail(string code, string title, bool isNotEditable, IReferentialAttribute attribute, 
            IDictionary<string, IReferentialDetail> details)
        {
            Code = code;
            Title = title;
            IsNotEditable = isNotEditable;
            Attribute = attribute;
            Details = details;
        }

        public bool HasAttribute()
        {
            return Attribute != null;
        }

        public bool HasDetails()
        {
            // A null Details yields a null count, which compares as false, so HasDetails is false
            // both for null and for an empty dictionary.
            return Details?.Count > 0;
        }
    }
}
