/*
 * Combines the basic model with IUpdatable and adds an awaitable Ready method.
 */
using System.ComponentModel;
using System.Threading.Tasks;

namespace SeldeTo.Core.Model
{
    public interface IUpdatableModel : IBasicModel, INotifyPropertyChanged, IUpdatable
    {
        Task Ready();
    }
}
