/*
 * Where a snackbar appears: top or bottom.
 */
namespace NormeZo.UIComponents.Views.Snackbars.Views
{
    public enum SnackbarPosition
    {
        Top,
        Bottom
    }
}
