/*
 * Supplies a snackbar offset as a double through one parameterless query.
 */
namespace prinevio.Sources.Services.Snackbars
{
    public interface ISnackbarOffsetProvider
    {
        double GetOffset();
    }
}
