/*
 * Refresh returns a bool for success, with start and end events around it; the end event carries
 * DataRefreshedEventArgs.
 */
using System;
using System.Threading.Tasks;

namespace prinevio.Sources.Model
{
    public interface IDataManager
    {
        event EventHandler RefreshStart;
        event EventHandler<DataRefreshedEventArgs> RefreshEnd;
        Task<bool> Refresh();
    }
}
