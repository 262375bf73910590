using NormeZo.DI;
using SeldeTo.Core.Component;

namespace prinevio.Sources.Pages.Auth.PinCode.Create
{
    /// <summary>
    /// Second page of the PIN creation, where the code typed on the first page is typed again.
    /// </summary>
    public class ConfirmCreatePinCodePage : PinCodePageBase, IPageWithNavigationBar
    {
        public ConfirmCreatePinCodePage(CreatePinCodePageConfiguration configuration, string codeToConfirm) : base(DependencyResolver.Current.Resolve<ConfirmCreatePinCodePageViewModel>())
        {
            Vm.Init(configuration, codeToConfirm);
        }

        public ConfirmCreatePinCodePageViewModel Vm => Vm<ConfirmCreatePinCodePageViewModel>();

        public NavigationBar GetNavigationBar() => NavigationBar;
    }
}
