/*
 * Shows a Xamarin.Forms view as a snackbar, at TOP by default, dismisses it, and reports touches
 * outside it.
 */
using SeldeTo.Core.Services.Messages.Enum;
using System;
using Xamarin.Forms;

namespace SeldeTo.Core.Services.Messages
{
	public interface INativeSnackbarManager
	{
		event Action TouchOutsideSnackbar;

		void ShowSnackbar(Xamarin.Forms.View snackbarView, SnackbarPosition position = SnackbarPosition.TOP);
		void DismissSnackbar();
	}
}
