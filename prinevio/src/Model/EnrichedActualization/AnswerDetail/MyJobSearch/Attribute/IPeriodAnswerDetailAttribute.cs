/*
 * Period attribute with a required begin date and a nullable end date, so the end can be left
 * unset.
 */
using System;
using NormeZo.Utils.Clonables;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute
{
    public interface IPeriodAnswerDetailAttribute : IAnswerDetailAttribute, IEquatable<IAnswerDetailAttribute>, IClonable<IAnswerDetailAttribute>
    {
        DateTime DateBegin { get; set; }

        DateTime? DateEnd { get; set; }
    }
}
