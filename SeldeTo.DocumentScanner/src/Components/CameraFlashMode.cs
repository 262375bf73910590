/*
 * Flash modes have explicit values 0 to 2, so Off is the default.
 */
namespace SeldeTo.DocumentScanner.Components
{
    public enum CameraFlashMode
    {
        Off = 0,
        Auto = 1,
        Torch = 2
    }
}
