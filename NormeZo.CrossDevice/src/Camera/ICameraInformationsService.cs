/*
 * Reports whether the rear camera has a flash available.
 */
namespace NormeZo.CrossDevice.Camera
{
    public interface ICameraInformationsService
    {
        bool IsCameraRearHasFlashAvailable { get; }
    }
}
