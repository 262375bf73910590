/*
 * Names two processing modes; Auto is zero and therefore the default.
 */
namespace SeldeTo.DocumentScanner.Components
{
    public enum ImageProcessingMode
    {
        Auto,
        Restore
    }
}
