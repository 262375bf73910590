/*
 * An attribute holding a single settable Text value on top of the shared attribute contract.
 */
using System;
using NormeZo.Utils.Clonables;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute
{
    public interface ITextAnswerDetailAttribute : IAnswerDetailAttribute, IEquatable<IAnswerDetailAttribute>, IClonable<IAnswerDetailAttribute>
    {
        string Text { get; set; }
    }
}
