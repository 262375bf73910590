/*
 * Exposes an awaitable BeginUploadProcess and a WillBeginUploadProcess event carrying
 * UploadProcessEventArgs.
 */
using System;
using System.Threading.Tasks;

namespace prinevio.Sources.Model.EnrichedActualization.Upload
{
    public interface IEnrichedActualizationAttachmentUploadManager
    {
        event EventHandler<UploadProcessEventArgs> WillBeginUploadProcess;

        Task BeginUploadProcess();
    }
}
