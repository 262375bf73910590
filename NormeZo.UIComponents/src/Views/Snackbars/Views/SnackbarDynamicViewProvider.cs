/*
 * Creates and tears down the animated dynamic view behind a snackbar. CreateSnackbarDynamicView
 * needs DynamicViewAnimatorManager set first, then builds a SnackbarView, copies the config into
 * it through ConfigureSnackbarView, and wraps it in a fade or translate animator at the mapped
 * position with 250 and a zero offset. Subclasses swap in their own view and offset through the
 * protected members. Reset clears both the view and the dynamic view so the next create starts
 * fresh.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using NormeZo.UIComponents.Views.DynamicViews;
using NormeZo.UIComponents.Views.Snackbars.Config;

namespace NormeZo.UIComponents.Views.Snackbars.Views
{
    public class SnackbarDynamicViewProvider : ISnackbarDynamicViewProvider
    {
        public IDynamicViewAnimatorManager DynamicViewAnimatorManager { get; set; }
        public IDynamicView SnackbarDynamicView { get; protected set; }

        public virtual void CreateSnackbarDynamicView(SnackbarConfig config, ICommand touchCommand)
        {
            if (DynamicViewAnimatorManager == null)
                throw new InvalidOperationException("DynamicViewAnimatorManager is not set");

            SnackbarView = new SnackbarView();
            ConfigureSnackbarView(config, touchCommand);

            // Any animation value other than Fade falls through to translate.
            if (config.ViewAnimation == SnackbarViewAnimation.Fade)
                SnackbarDynamicView = DynamicViewAnimatorManager.CreateWithFade(SnackbarView, ConvertToAbsoluteViewPosition(config.Position), 250, 0);
            else
                SnackbarDynamicView = DynamicViewAnimatorManager.CreateWithTranslate(SnackbarView, ConvertToAbsoluteViewPosition(config.Position), 250, 0);
        }

        protected virtual void ConfigureSnackbarView(SnackbarConfig config, ICommand touchCommand = null)
        {
            SnackbarView.TouchUpCommand = touchCommand;
            SnackbarView.Parent = Application.Current.MainPage;
            SnackbarView.Position = config.Position;
            // Null message or action title becomes an empty string, so the view never gets null
            // text.
            SnackbarView.Message = config.Message ?? string.Empty;
            SnackbarView.ActionLabelText = config.ActionTitle ?? string.Empty;
            SnackbarView.Style = config.SnackbarStyle;
        }

        protected SnackbarView SnackbarView { get; set; }

        /// <summary>
        /// Only Top and Bottom map; any other value throws ArgumentException, which in
        /// CreateSnackbarDynamicView happens after the view is already built and configured.
        /// </summary>
        protected AbsoluteViewPosition ConvertToAbsoluteViewPosition(SnackbarPosition position)
        {
            switch (position)
            {
                case SnackbarPosition.Top:
                    return AbsoluteViewPosition.Top;
                case SnackbarPosition.Bottom:
                    return AbsoluteViewPosition.Bottom;
                default:
                    throw new ArgumentException("Invalid snackbar position.", nameof(position));
            }
        }

        /// <summary>
        /// Null-conditional calls let this run before anything was created; the view is reset
        /// before the dynamic view is dismissed.
        /// </summary>
        public void Reset()
        {
            SnackbarView?.Reset();
            SnackbarView = null;

            SnackbarDynamicView?.Dismiss();
            SnackbarDynamicView = null;
        }
    }
}
