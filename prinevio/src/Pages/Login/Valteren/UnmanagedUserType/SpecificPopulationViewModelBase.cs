/*
 * Provides overridable defaults for a population-specific page: the default unmanaged-users
 * message, an accessible text that mirrors it, and no web-site button or command.
 */
using System.Windows.Input;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;

namespace prinevio.Sources.Pages.Login.Valteren.UnmanagedUserType
{
  public class SpecificPopulationViewModelBase : PeViewModelBase
  {
    public SpecificPopulationViewModelBase(ISessionManager session, ILoginNavigationService navigationService) : base(session, navigationService)
    {
    }

    public virtual string UserTypeMessage => AppResources.UnmanagedUsersDefaultMessage;

    /// <summary>
    /// Follows any subclass override of UserTypeMessage unless this property is overridden as well.
    /// </summary>
    public virtual string UserTypeMessageAccessible => UserTypeMessage;

    public virtual bool HasWebSiteButton => false;

    public virtual ICommand WebSiteCommand => null;
  }
}
