// Stand-in phone class for NormeZo.CrossDevice.Droid's Android CameraInformationsService
// (Camera/CameraInformationsService.cs): the same class, name and namespace. The stand-in phone's
// camera has no flash.
namespace NormeZo.CrossDevice.Camera
{
    public class CameraInformationsService : ICameraInformationsService
    {
        public bool IsCameraRearHasFlashAvailable => false;
    }
}
