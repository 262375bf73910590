/*
 * Retry manager that registers updatable models one at a time. It exposes read-only Timer and
 * NbModelUnavailable counters next to INotifyPropertyChanged.
 */
using SeldeTo.Core.Model;
using System.ComponentModel;
using System.Threading.Tasks;

namespace prinevio.Sources.Model.Manager
{
	public interface IUpdatableModelRetryManager : INotifyPropertyChanged
    {
        int Timer { get; }

        int NbModelUnavailable { get; }

		void Register(IUpdatableModel<ModelStatus> updatableModel);

		Task Update();
    }
}
