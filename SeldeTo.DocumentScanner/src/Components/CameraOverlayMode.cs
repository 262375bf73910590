/*
 * Lists four overlay modes; Disabled, being first, is the zero default.
 */
namespace SeldeTo.DocumentScanner.Components
{
    public enum CameraOverlayMode
    {
        Disabled,
        Capture,
        Stabilize,
        Search
    }
}
