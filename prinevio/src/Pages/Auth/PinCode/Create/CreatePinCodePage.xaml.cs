using prinevio.Sources.Model.PinCode;
using prinevio.Sources.Pages.Auth.PinCode.Components;
using prinevio.Sources.Pages.Utils;
using NormeZo.Logging;
using SeldeTo.Core.Component.Navigation;
using Xamarin.Forms;
using NormeZo.Forms.Extras.Navigations;
using GalaSoft.MvvmLight.Command;
using prinevio.Sources.Pages.Auth.PinCode.Verify;
using NormeZo.DI;
using SeldeTo.Core.Component;

namespace prinevio.Sources.Pages.Auth.PinCode.Create
{
    /// <summary>
    /// Called when the PIN creation page closes. The code defaults to null, so only a caller that
    /// passes it hands back a PIN; check the status before using it.
    /// </summary>
    public delegate void CreatePinCodePageExitAction(PageExitResultStatus pageExitResult, string pincode = null);

    /// <summary>
    /// First page of the PIN creation: opened with the creation configuration, which its view
    /// model hands on to the confirmation page.
    /// </summary>
    public class CreatePinCodePage : PinCodePageBase, IPageWithNavigationBar
    {
        public CreatePinCodePage(CreatePinCodePageConfiguration configuration) : base(DependencyResolver.Current.Resolve<CreatePinCodePageViewModel>())
        {
            Vm.Init(configuration);
        }

        public CreatePinCodePageViewModel Vm => Vm<CreatePinCodePageViewModel>();

        public NavigationBar GetNavigationBar() => NavigationBar;
    }
}
