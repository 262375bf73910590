/*
 * User kind that can refresh its status info asynchronously when asked.
 */
using System.ComponentModel;
using System.Threading.Tasks;

namespace prinevio.Sources.Model.User
{
    public interface IValterenUser : IPeUser, INotifyPropertyChanged
    {
        Task RefreshStatusInfo();
    }
}
