/*
 * Callback signature for leaving auth mode selection; when a caller omits selectedMode, PIN_CODE
 * is filled in at the call site.
 */
using GalaSoft.MvvmLight.Command;
using prinevio.Sources.Pages.Utils;
using prinevio.Sources.Services.Auth;
using System.Threading.Tasks;
using NormeZo.Logging;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Auth.ModeSelection
{
	public delegate Task AuthModeSelectionPageExitAction(PageExitResultStatus pageExitResultStatus, LocalAuthMode selectedMode = LocalAuthMode.PIN_CODE);
}
