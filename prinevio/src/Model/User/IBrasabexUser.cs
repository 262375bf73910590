/*
 * User that also exposes its login credentials, a service code and a login result.
 */
using System.ComponentModel;
using prinevio.Sources.Model.User.Data;

namespace prinevio.Sources.Model.User
{
    public interface IBrasabexUser : IPeUser, INotifyPropertyChanged
    {
        ILoginCredentials Credentials { get; }

        string ServiceCode { get; }

        BrasabexLoginResult AuthResult { get; }
    }
}
