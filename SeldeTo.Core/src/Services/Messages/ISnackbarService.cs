using SeldeTo.Core.Component;
using SeldeTo.Core.Services.Messages.Enum;
using System;

namespace SeldeTo.Core.Services.Messages
{
	/// <summary>
	/// Defines how to manage a snack bar.
	/// Depending the platform, a snack bar can be native or manually managed (done in this case in a view using absolute view).
	/// </summary>
	public interface ISnackbarService
	{
		/// <summary>
		/// Raised when the tap gesture coordinates goes outside the snackbar.
		/// Is never raised in the case of a native snackbar.
		/// </summary>
		event Action TouchOutsideSnackbar;

		/// <summary>
		/// Displays a snackbar with a cancel action and a timeout.
		/// </summary>
		/// <param name="snackbar">The snackbar model (title, description and tag).</param>
		/// <param name="position">The position of the snack bar</param>
		/// <param name="durationMilliseconds">The duration of the snack bar in milliseconds.</param>
		/// <param name="onCancel">Undergoes the treatment if the snackbar is cancelled by cancel action</param>
		/// <param name="onDismiss">If true, is called by duration timeout, else by native one.</param>
		void DisplayCancelSnackbar(Snackbar snackbar, SnackbarPosition position, int durationMilliseconds = 0, Action onCancel = null, Action<bool> onDismiss = null);

		/// <summary>
		/// Dismiss the snackbar.
		/// </summary>
		void DismissCurrentSnackbar();
	}
}
