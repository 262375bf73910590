using prinevio.Sources.Helpers.Accessibility;
using prinevio.Sources.Helpers.Platform;
using prinevio.Sources.Model.PinCode;
using prinevio.Sources.Pages.Auth.PinCode.Components;
using prinevio.Sources.Pages.Utils;
using prinevio.Sources.Pages.Utils.BackButtonHandling;
using prinevio.Sources.Pages.Utils.Navigation;
using prinevio.Sources.Requirements;
using prinevio.Sources.Services.Accessibility;
using prinevio.Sources.Services.Auth;
using NormeZo.Logging;
using SeldeTo.Core.Component.Config;
using SeldeTo.Core.Component.Navigation;
using NormeZo.Forms.Extras.Pages;
using Xamarin.Forms;
using NormeZo.Forms.Extras.Navigations.NavigationService;
using GalaSoft.MvvmLight.Command;
using NormeZo.Forms.Extras.Element;
using NormeZo.Commons.Resources;

namespace prinevio.Sources.Pages.Auth.PinCode.Verify
{
	/// <summary>
	/// Called once the PIN check ends, with a status telling success from other outcomes.
	/// </summary>
	public delegate void VerifyPinCodePageExitAction(PinCodeVerifyResultStatus result);
}
