/*
 * Contract for the job-search statement. Unlike the other statements here, it derives from
 * IEquatable and IClonable but not from IEnrichedActualizationStatement. It keeps its answers in a
 * settable JobSearchAnswerDetailDictionary, with a change event and four counters.
 */
using System;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using NormeZo.Utils.Clonables;

namespace prinevio.Sources.Model.EnrichedActualization.Statements.MyJobSearch
{
    public interface IMyJobSearchStatement : IEquatable<IMyJobSearchStatement>, IClonable<IMyJobSearchStatement>
    {
        event EventHandler AnswerDetailChanged;

        JobSearchAnswerDetailDictionary AnswerDetail { get; set; }

        bool HasData();

        void CopyFrom(IMyJobSearchStatement statement);

        int GetCountCompleted();
        int GetCountUserFilled();
        int GetCountPreloaded();
        int GetCountPreloadedContested();
    }
}
