/*
 * Animation for a snackbar view: none, fade or translate.
 */
namespace NormeZo.UIComponents.Views.Snackbars
{
    public enum SnackbarViewAnimation
    {
        None,
        Fade,
        Translate
    }
}
