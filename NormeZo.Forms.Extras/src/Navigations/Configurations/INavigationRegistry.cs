namespace NormeZo.Forms.Extras.Navigations.Configurations
{
    /// <summary>
    /// The registry that maps page keys to page types: registration and lookup in one service.
    /// </summary>
    public interface INavigationRegistry : INavigationRegister, IPageConfigurationResolver
    {
    }
}
