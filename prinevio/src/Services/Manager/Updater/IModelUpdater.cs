/*
 * Runs model updates through the strategy given to SetUpdateStrategy, either always or only when
 * needed.
 */
using System.Threading.Tasks;

namespace prinevio.Sources.Services.Manager.Updater
{
    public interface IModelUpdater
    {
        void SetUpdateStrategy(IModelUpdateStrategy strategy);
        Task Update(long sleepTime = -1);
        Task UpdateIfNeeded();
    }
}
