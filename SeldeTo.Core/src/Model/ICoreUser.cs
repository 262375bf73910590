/*
 * Contract for a user entity that holds login credentials and reports its authentication state and
 * whether a refresh is pending, with an asynchronous refresh.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using SeldeTo.Core.Enum;

namespace SeldeTo.Core.Model {
    public interface ICoreUser : IEntityObject, INotifyPropertyChanged {
        ILoginCredentials Credentials { get; }
        LoginStateEnum AuthStatus {
            get;
        }

        bool IsPendingRefresh {
            get;
        }

        Task Refresh ();
    }
}
