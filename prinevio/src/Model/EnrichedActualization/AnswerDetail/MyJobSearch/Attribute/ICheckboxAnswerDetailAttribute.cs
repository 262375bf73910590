/*
 * Adds a Code and a settable IsChecked to the base attribute contract, restating the inherited
 * equality and cloning.
 */
using System;
using NormeZo.Utils.Clonables;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute
{
    public interface ICheckboxAnswerDetailAttribute : IAnswerDetailAttribute, IEquatable<IAnswerDetailAttribute>, IClonable<IAnswerDetailAttribute>
    {
        string Code { get; }

        bool IsChecked { get; set; }
    }
}
