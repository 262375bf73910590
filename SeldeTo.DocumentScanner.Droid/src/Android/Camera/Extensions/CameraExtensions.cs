/*
 * Maps the app's facing and flash enums to the legacy Android camera constants. Camera uses the
 * facing value to find a camera id, and the flash string to compare against the supported flash
 * modes. Any value outside the listed cases throws ArgumentException.
 */
using Android.Hardware;
using System;
using AndroidCamera = Android.Hardware.Camera;

namespace SeldeTo.DocumentScanner.Android.Camera.Extensions
{
    public static class CameraExtensions
    {
        public static global::Android.Hardware.CameraFacing ToCamera1(this CameraFacing facing)
        {
            switch (facing)
            {
                case CameraFacing.Back:
                    return global::Android.Hardware.CameraFacing.Back;
                case CameraFacing.Front:
                    return global::Android.Hardware.CameraFacing.Front;
            }
            // Reached only for a value outside the enum members, such as an integer cast to
            // CameraFacing.
            throw new ArgumentException("Unrecognized camera facing", nameof(facing));
        }

        public static string ToCamera1(this CameraFlash flash)
        {
            switch (flash)
            {
                case CameraFlash.Off:
                    return AndroidCamera.Parameters.FlashModeOff;
                case CameraFlash.On:
                    return AndroidCamera.Parameters.FlashModeOn;
                case CameraFlash.Auto:
                    return AndroidCamera.Parameters.FlashModeAuto;
                case CameraFlash.Torch:
                    return AndroidCamera.Parameters.FlashModeTorch;
            }
            // Same for flash: a value outside the four members throws instead of mapping to a
            // mode.
            throw new ArgumentException("Unrecognized camera flash", nameof(flash));
        }
    }
}
