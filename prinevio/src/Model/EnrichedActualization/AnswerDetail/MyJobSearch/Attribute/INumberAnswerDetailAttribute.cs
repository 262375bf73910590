/*
 * Keeps the number as a settable string and offers GetNumber to read it as an int.
 */
using System;
using NormeZo.Utils.Clonables;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute
{
    public interface INumberAnswerDetailAttribute : IAnswerDetailAttribute, IEquatable<IAnswerDetailAttribute>, IClonable<IAnswerDetailAttribute>
    {
        string Number { get; set; }

        int GetNumber();
    }
}
