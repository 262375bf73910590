using System;
using NormeZo.Utils.Clonables;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute
{
    /// <summary>
    /// An answer preloaded by the server that is not shown, only sent back.
    /// </summary>
    public interface IHiddenPreloadedAnswerDetailAttribute : IAnswerDetailAttribute, IEquatable<IAnswerDetailAttribute>, IClonable<IAnswerDetailAttribute>
    {
    }
}
