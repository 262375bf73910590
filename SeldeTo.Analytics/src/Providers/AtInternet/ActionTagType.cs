/*
 * Action kinds passed to TagAction and RegisterEvent. None is the default, zero value.
 */
namespace SeldeTo.Analytics.Providers.AtInternet
{
    public enum ActionTagType
    {
        None,
        Action,
        Exit,
        Download,
        Navigation,
        Flash
    }
}
