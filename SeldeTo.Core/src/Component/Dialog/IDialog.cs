/*
 * Declares a dialog that can be shown and dismissed, optionally animated.
 */
namespace SeldeTo.Core.Component.Dialog
{
    using System;

    public interface IDialog
    {
        #region Methods

        void Show();

        void Dismiss(Boolean animated);

        #endregion
    }
}
