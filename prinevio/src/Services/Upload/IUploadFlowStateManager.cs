/*
 * Manages the upload flow over UploadFlowData. Start takes optional flow data and root page
 * metadata, both null by default. Other members remove upload pages from navigation, go back to
 * the launcher and expose PageBeforeStart read-only.
 */
using System.Threading.Tasks;
using prinevio.Sources.Services.Manager.Flow;
using prinevio.Sources.Services.Upload.FlowStates;
using NormeZo.Forms.Extras.Navigations;

namespace prinevio.Sources.Services.Upload
{
    public interface IUploadFlowStateManager : IFlowStateManager<UploadFlowData>
    {
        Task Start(
            UploadFlowData data = null,
            PageMetadata rootPageData = null);

        Task RemoveUploadPagesInNavigation();

        Task BackToLauncher();

        PageMetadata PageBeforeStart { get; }
    }
}
