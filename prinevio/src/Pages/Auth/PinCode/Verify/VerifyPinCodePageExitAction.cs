/*
 * Callback run when PIN verification ends, carrying a PinCodeVerifyResultStatus; because it
 * returns void, the caller cannot await any work the handler starts.
 */
using prinevio.Sources.Model.PinCode;
using prinevio.Sources.Pages.Auth.PinCode.Components;
using prinevio.Sources.Pages.Utils;
using prinevio.Sources.Services.Auth;
using NormeZo.Logging;
using SeldeTo.Core.Component.Navigation;
using Xamarin.Forms;
using NormeZo.Forms.Extras.Navigations;
using GalaSoft.MvvmLight.Command;
using NormeZo.Commons.Resources;

namespace prinevio.Sources.Pages.Auth.PinCode.Verify
{
	public delegate void VerifyPinCodePageExitAction(PinCodeVerifyResultStatus result);
}
