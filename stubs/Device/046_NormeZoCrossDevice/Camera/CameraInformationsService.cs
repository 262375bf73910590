// Stand-in phone class for 046's Android CameraInformationsService
// (Camera/CameraInformationsService.cs): the same class, name and namespace. The stand-in phone's
// camera has no flash.
namespace NormeZo.CrossDevice.Camera
{
    public class CameraInformationsService : ICameraInformationsService
    {
        public bool IsCameraRearHasFlashAvailable => false;
    }
}
