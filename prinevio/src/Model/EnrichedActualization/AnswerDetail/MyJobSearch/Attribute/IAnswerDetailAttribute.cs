/*
 * Base contract for job search answer attributes: an AttributeType, equality and cloning, preload
 * markers of which only IsContested is settable, and the same four count methods
 * IJobSearchAnswerDetail declares.
 */
using System;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Enums;
using NormeZo.Utils.Clonables;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute
{
    public interface IAnswerDetailAttribute : IEquatable<IAnswerDetailAttribute>, IClonable<IAnswerDetailAttribute>
    {
        AttributeType Type { get; }

        int GetCountCompleted();

        int GetCountUserFilled();

        int GetCountPreloaded();

        int GetCountPreloadedContested();

        Guid Id { get; }

        bool IsPreloaded { get; }

        bool IsContested { get; set; }

        string PreloadedId { get; }
    }
}
