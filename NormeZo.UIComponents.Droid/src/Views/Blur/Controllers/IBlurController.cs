using Android.Graphics;
using System;

namespace NormeZo.UIComponents.Droid.Views.Blur.Controllers
{
    /// <summary>
    /// Owners must dispose the controller. It also carries every IBlurViewFacade setting.
    /// </summary>
    public interface IBlurController : IBlurViewFacade, IDisposable
    {
        /// <summary>
        /// Draws into the canvas the blur and the overlay as described in the blur parameters
        /// </summary>
        /// <param name="canvas"></param>
        void Draw(Canvas canvas);

        void UpdateBlurViewSize();
    }
}
