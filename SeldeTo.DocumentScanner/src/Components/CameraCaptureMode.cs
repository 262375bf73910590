/*
 * Names two camera capture choices; Auto is zero and therefore the default.
 */
namespace SeldeTo.DocumentScanner.Components
{
    public enum CameraCaptureMode
    {
        Auto,
        Manual
    }
}
