/*
 * Wraps a special situation answer detail with a preload identity, a contest flag and a SavedData
 * dictionary; Clone returns object, so callers must cast.
 */
using System.Collections.Generic;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations
{
    public interface IPreloadedSpecialSituation
    {
        string Id { get; }

        bool IsPreloaded { get; }

        bool IsContested { get; set; }

        ISpecialSituationAnswerDetail SpecialSituation { get; }

        Dictionary<string, object> SavedData { get; }

        object Clone();
    }
}
