/*
 * Combines IDisposable with an explicit CancelPending method.
 */
using System;

namespace NormeZo.Net.Impl
{
    public interface IPendingCancellable : IDisposable
    {
        void CancelPending();
    }
}
