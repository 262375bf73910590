/*
 * The three states a loading view can be in; LOADING is the default value.
 */
namespace prinevio.Sources.Pages.Component.Loading
{
    public enum LoadingState
    {
        LOADING,
        LOADED,
        ERROR
    }
}
