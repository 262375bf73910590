using prinevio.Sources.Helpers.Accessibility;
using prinevio.Sources.Model.PinCode;
using prinevio.Sources.Pages.Auth.PinCode.Components;
using prinevio.Sources.Pages.Utils;
using prinevio.Sources.Pages.Utils.BackButtonHandling;
using prinevio.Sources.Pages.Utils.Navigation;
using prinevio.Sources.Requirements;
using prinevio.Sources.Services.Accessibility;
using NormeZo.Logging;
using SeldeTo.Core.Component.Config;
using SeldeTo.Core.Component.Navigation;
using NormeZo.Forms.Extras.Pages;
using Xamarin.Forms;
using NormeZo.Forms.Extras.Navigations.NavigationService;
using GalaSoft.MvvmLight.Command;
using prinevio.Sources.Pages.Auth.PinCode.Verify;
using NormeZo.Forms.Extras.Element;

namespace prinevio.Sources.Pages.Auth.PinCode.Create
{
    /// <summary>
    /// Called when the PIN creation page closes. The code defaults to null, so only a caller that
    /// passes it hands back a PIN; check the status before using it.
    /// </summary>
    public delegate void CreatePinCodePageExitAction(PageExitResultStatus pageExitResult, string pincode = null);
}
