/*
 * Declares a single parameterless, void Configure call for snackbar setup.
 */
namespace prinevio.Sources.Services.Snackbars
{
    public interface IAppSnackbarService
    {
        void Configure();
    }
}
