/*
 * Action kinds for TagAction; None has no native equivalent and maps to null.
 */
namespace NormeZo.Atinternet
{
    public enum TagActionType
    {
        None = 0,
        Action,
        Exit,
        Download,
        Navigation,
        Search
    }
}
