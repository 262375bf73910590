/*
 * Builds a single-channel 8-bit OpenCV Mat from a YuvImage's leading Width×Height bytes.
 */
using System;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Emgu.CV;
using Emgu.CV.CvEnum;

namespace SeldeTo.DocumentScanner.Android.Extensions
{
    public static class YuvImageExtensions
    {
        public static Mat ToGrayscale(this YuvImage yuvImage)
        {
            var data = new byte[yuvImage.Width * yuvImage.Height];
            // A 640×480 frame copies 307200 bytes, which for NV21 data is the luminance plane.
            Array.Copy(yuvImage.GetYuvData(), data, data.Length);
            var strides0 = yuvImage.GetStrides()[0];
            // The buffer is pinned so the Mat, which wraps its address without copying, reads
            // fixed memory. Clone makes a deep copy, so the pin can be freed before the result is
            // returned.
            var handle = System.Runtime.InteropServices.GCHandle.Alloc(
                data, System.Runtime.InteropServices.GCHandleType.Pinned);

            var mat = new Mat(
                new System.Drawing.Size(yuvImage.Width, yuvImage.Height),
                DepthType.Cv8U,
                1,
                handle.AddrOfPinnedObject(),
                strides0);

            var result = mat.Clone();
            mat.Dispose();
            handle.Free();

            return result;
        }
    }
}
