/*
 * Declares two ways to update models: all at once, or a single model on request.
 */
using System.Threading.Tasks;
using SeldeTo.Core.Model;
using prinevio.Sources.Model;

namespace prinevio.Sources.Services.Manager.Updater
{
    public interface IModelUpdateStrategy
    {
        /// <summary>
        /// By default the sleep time is -1 and the update is forced.
        /// </summary>
        Task UpdateAll(long sleepTime = -1, bool forceUpdate = true);
        Task RequestUpdate(IUpdatableModel<ModelStatus> model);
    }
}
