/*
 * Declares a dialog content view that can be shown and then dismissed, with or without animation.
 */
namespace SeldeTo.Core.Component.Dialog.DialogContentView
{
    using System;

    public interface IDialogContentView
	{
        #region Methods

        void Show();

        void Dismiss(Boolean animated);

        #endregion
	}
}
