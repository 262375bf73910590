/*
 * Color schemes for a loading view; Light is the default value.
 */
namespace prinevio.Sources.Pages.Component.Loading
{
    public enum LoadingViewAppearance
    {
        Light,
        Gray
    }
}
