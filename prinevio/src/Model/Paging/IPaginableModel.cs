/*
 * Paging contract: a delegate that fetches one page by index, and a model exposing the accumulated
 * DataList with next, refresh, clear and cancel operations.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;

namespace prinevio.Sources.Model.Paging
{
    /// <summary>
    /// cancellationToken defaults to CancellationToken.None, which never signals, so callers that
    /// omit it cannot cancel the fetch.
    /// </summary>
    public delegate Task<PaginableData<T>> PaginableModelUpdateDelegate<T>(int index, CancellationToken cancellationToken = default(CancellationToken));

    public interface IPaginableModel<T> : INotifyPropertyChanged
    {
        Task GetNext();

        Task Update();

        IList<T> DataList { get; }

        void Clear();

        void Cancel();

        bool HasNext { get; }
    }
}
