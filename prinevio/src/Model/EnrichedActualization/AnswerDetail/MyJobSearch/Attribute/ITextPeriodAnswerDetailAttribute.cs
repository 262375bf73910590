/*
 * Combines a settable text with a period whose begin and end dates are both nullable, unlike
 * IPeriodAnswerDetailAttribute, where only the end is.
 */
using System;
using NormeZo.Utils.Clonables;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute
{
    public interface ITextPeriodAnswerDetailAttribute : IAnswerDetailAttribute, IEquatable<IAnswerDetailAttribute>, IClonable<IAnswerDetailAttribute>
    {
        string Text { get; set; }

        DateTime? DateBegin { get; set; }

        DateTime? DateEnd { get; set; }
    }
}
