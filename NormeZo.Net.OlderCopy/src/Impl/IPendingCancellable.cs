using System;

namespace NormeZo.Net.Impl
{
    /// <summary>
    /// Interface IPendingCancellable
    /// </summary>
    public interface IPendingCancellable : IDisposable
    {
        /// <summary>
        /// Cancels the pending.
        /// </summary>
        void CancelPending();
    }
}
