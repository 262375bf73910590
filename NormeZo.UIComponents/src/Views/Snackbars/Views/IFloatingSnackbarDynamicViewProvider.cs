/*
 * Snackbar view provider that also carries a settable vertical offset.
 */
namespace NormeZo.UIComponents.Views.Snackbars.Views
{
    public interface IFloatingSnackbarDynamicViewProvider : ISnackbarDynamicViewProvider
    {
        double OffsetY { get; set; }
    }
}
