/*
 * Builds a snackbar dynamic view from a config and an optional touch command through a settable
 * animator manager. It exposes the created view and offers a Reset call.
 */
using NormeZo.UIComponents.Views.DynamicViews;
using NormeZo.UIComponents.Views.Snackbars.Config;
using System.Windows.Input;

namespace NormeZo.UIComponents.Views.Snackbars.Views
{
    public interface ISnackbarDynamicViewProvider
    {
        IDynamicViewAnimatorManager DynamicViewAnimatorManager { get; set; }

        IDynamicView SnackbarDynamicView { get; }

        void CreateSnackbarDynamicView(SnackbarConfig config, ICommand touchCommand = null);

        void Reset();
    }
}
