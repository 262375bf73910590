/*
 * Resolves its view model from the dependency resolver and hands it the optional exit callback,
 * which is null when none is given.
 */
using System;
using System.Threading.Tasks;
using NormeZo.DI;
using Xamarin.Forms;
using static prinevio.Sources.Pages.Constants.StylesConstants;

namespace prinevio.Sources.Pages.Login.Valteren.UnmanagedUserType
{
    public class RemovedUsersPage : SpecificPopulationPageBase
    {
        public RemovedUsersPage(Func<Task> exitAction = null) : base(DependencyResolver.Current.Resolve<RemovedUsersPageViewModel>())
        {
            Vm.Init(exitAction);
        }

        public RemovedUsersPageViewModel Vm => Vm<RemovedUsersPageViewModel>();
    }
}
