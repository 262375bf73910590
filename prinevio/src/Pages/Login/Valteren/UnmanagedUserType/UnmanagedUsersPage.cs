/*
 * Creates the page around a view model taken from the dependency resolver and hands it the
 * optional exit action.
 */
using System;
using NormeZo.DI;

namespace prinevio.Sources.Pages.Login.Valteren.UnmanagedUserType
{
  public class UnmanagedUsersPage : SpecificPopulationPageBase
  {
    public UnmanagedUsersPage(Action exitAction = null)
      : base(DependencyResolver.Current.Resolve<UnmanagedUsersPageViewModel>())
    {
      // Null is allowed; GoBack then skips the exit step.
      Vm.Init(exitAction);
    }

    public UnmanagedUsersPageViewModel Vm => base.Vm<UnmanagedUsersPageViewModel>();
  }
}
