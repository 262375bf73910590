/*
 * Reports whether the device has a back-facing camera and whether that camera offers flash, using
 * the current activity's package manager. Each answer is computed once and cached in a nullable
 * field. While no activity context exists, the getters return false without caching. The flash
 * check depends on the camera check and briefly opens the back camera.
 */
using Android.Content;
using Android.Content.PM;
using Android.Hardware;
using Plugin.CurrentActivity;
using NormeZo.CrossDevice.Camera;
using NormeZo.CrossDevice.Extensions;

namespace NormeZo.CrossDevice.Camera
{
    public class CameraInformationsService : ICameraInformationsService
    {

        public bool? _isCameraRearAvailable;
        public bool IsCameraRearAvailable
        {
            get
            {
                if (BaseContext == null)
                    return false;

                if (!_isCameraRearAvailable.HasValue)
                    _isCameraRearAvailable = BaseContext.PackageManager.HasSystemFeature(PackageManager.FeatureCamera);

                return _isCameraRearAvailable.HasValue && _isCameraRearAvailable.Value;
            }
        }

        public bool? _isCameraRearHasFlashAvailable;
        public bool IsCameraRearHasFlashAvailable
        {
            get
            {
                if (BaseContext == null)
                    return false;

                if (!_isCameraRearHasFlashAvailable.HasValue)
                    _isCameraRearHasFlashAvailable = GetHasFlash();

                return _isCameraRearHasFlashAvailable.HasValue && _isCameraRearHasFlashAvailable.Value;
            }
        }

        private bool GetHasFlash()
        {
            if (IsCameraRearAvailable)
            {
                var cameraFront = GetCameraRear();
                cameraFront?.Lock();
                var parameters = cameraFront?.GetParameters()?.SupportedFlashModes;
                // The opened camera is released and disposed right after its flash modes are read,
                // so it is not left held.
                cameraFront?.Release();
                cameraFront?.Dispose();

                // Flash counts as available only when the device declares the flash feature and
                // the back camera lists at least one flash mode; a null list gives false.
                if (BaseContext != null && BaseContext.PackageManager.HasSystemFeature(PackageManager.FeatureCameraFlash))
                {
                    if (parameters == null)
                        return false;

                    return parameters.Count > 0;
                }
                return false;
            }
            return false;
        }

        private Android.Hardware.Camera GetCameraRear()
        {
            if (IsCameraRearAvailable)
            {
                var cameraInfo = new Android.Hardware.Camera.CameraInfo();
                // Opens the first camera index whose facing is back; null is returned when none
                // matches.
                for (int i = 0; i < Android.Hardware.Camera.NumberOfCameras; i++)
                {
                    Android.Hardware.Camera.GetCameraInfo(i, cameraInfo);
                    if (cameraInfo.Facing == CameraFacing.Back)
                        return Android.Hardware.Camera.Open(i);
                }
            }
            return null;
        }

        private Context BaseContext
        {
            get => CrossCurrentActivity.Current.Activity?.BaseContext;
        }
    }
}
