/*
 * Builds a floating snackbar the same way as the base provider, but with a view that leaves out
 * screen-area insets and with OffsetY handed to the fade or translate animator instead of zero.
 */
using System.Windows.Input;
using NormeZo.UIComponents.Views.DynamicViews;
using NormeZo.UIComponents.Views.Snackbars.Config;

namespace NormeZo.UIComponents.Views.Snackbars.Views
{
    public class FloatingSnackbarDynamicViewProvider : SnackbarDynamicViewProvider, IFloatingSnackbarDynamicViewProvider
    {
        /// <summary>
        /// Read only when CreateSnackbarDynamicView runs, so it must be set beforehand to affect
        /// that snackbar.
        /// </summary>
        public double OffsetY { get; set; }

        public override void CreateSnackbarDynamicView(SnackbarConfig config, ICommand touchCommand)
        {
            SnackbarView = new FloatingSnackbarView();
            ConfigureSnackbarView(config, touchCommand);

            if (config.ViewAnimation == SnackbarViewAnimation.Fade)
                SnackbarDynamicView = DynamicViewAnimatorManager.CreateWithFade(SnackbarView, ConvertToAbsoluteViewPosition(config.Position), 250, OffsetY);
            else
                SnackbarDynamicView = DynamicViewAnimatorManager.CreateWithTranslate(SnackbarView, ConvertToAbsoluteViewPosition(config.Position), 250, OffsetY);
        }
    }

    public class FloatingSnackbarView : SnackbarView
    {
        protected override bool IncludeScreenAreaInsets => false;
    }
}
