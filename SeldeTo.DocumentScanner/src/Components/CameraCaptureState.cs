/*
 * Lists four capture states; None is zero and therefore the default value.
 */
namespace SeldeTo.DocumentScanner.Components
{
    public enum CameraCaptureState
    {
        None,
        Searching,
        Stabilization,
        Capturing
    }
}
