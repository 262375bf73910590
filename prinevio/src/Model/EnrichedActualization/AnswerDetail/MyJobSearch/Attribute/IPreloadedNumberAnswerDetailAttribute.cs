using System;
using NormeZo.Utils.Clonables;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute
{
    /// <summary>
    /// An answer preloaded by the server that counts one occurrence; several are shown as one count.
    /// </summary>
    public interface IPreloadedNumberAnswerDetailAttribute : IAnswerDetailAttribute, IEquatable<IAnswerDetailAttribute>, IClonable<IAnswerDetailAttribute>
    {
    }
}
