/*
 * Receives an asynchronous notice when an updatable model is reported dirty.
 */
using System.Threading.Tasks;
using SeldeTo.Core.Model;
using prinevio.Sources.Model;

namespace prinevio.Sources.Services.Manager.Updater
{
    public interface IUpdatableModelListener
    {
        Task HandleModelDirty(IUpdatableModel<ModelStatus> model);
    }
}
