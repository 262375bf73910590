/*
 * An attribute holding two independently settable texts, Text1 and Text2, on top of the base
 * attribute contract.
 */
using System;
using NormeZo.Utils.Clonables;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute
{
    public interface IDoubleTextAnswerDetailAttribute : IAnswerDetailAttribute, IEquatable<IAnswerDetailAttribute>, IClonable<IAnswerDetailAttribute>
    {
        string Text1 { get; set; }

        string Text2 { get; set; }
    }
}
