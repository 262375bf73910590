using Android.Graphics;
using Android.Graphics.Drawables;
using NormeZo.UIComponents.Droid.Views.Blur.Algorithms;

namespace NormeZo.UIComponents.Droid.Views.Blur
{
    /// <summary>
    /// Every setter returns the facade so calls can be chained. The colour and drawable types here
    /// are Android types, not Xamarin.Forms types.
    /// </summary>
    public interface IBlurViewFacade
    {
        /// <summary>
        /// Sets if the BlurView will be enabled or not. true by default. 
        /// 
        /// When disabled onPreDraw method won't make the bluring calculations neither onDraw.
        /// 
        /// Though there's going to be some extra work done that sometimes can't be avoid (e.g: calling setBlurEnabled(false) on h scrolling event) therefor it's best to call 
        /// yourView.setVisibility(View.INVISIBLE) so onDraw won't be called neither on yourView nor it's descendants
        /// </summary>
        /// <param name="enabled"></param>
        IBlurViewFacade SetBlurEnabled(bool enabled);

        /// <summary>
        /// Set if the view will be automatically updated or only when invalidated (Default: true)
        ///
        /// Please note:
        /// 1) In most cases, you want to leave it as true, otherwise your blur won't reflect the current state of the actual views.
        /// 2) If you don't plan on transforming or translating the blurView,
        /// you should consider to setAutoUpdate(false), which will decrease the consuming power for this view. 
        /// in this case you might also consider using invalidate() when needed to update the blur
        /// 
        /// </summary>
        /// <param name="enabled"></param>
        IBlurViewFacade SetBlurAutoUpdate(bool enabled);

        /// <summary>
        /// Sets that there is no need to recalculate the transformation matrix every frame
        /// You can set this to false if the blurView's size/position is going to change and then call setup() again to re-calculate the matrix 
        /// Setting this to true will increase a little bit the performance
        /// by default it's false
        /// </summary>
        /// <param name="hasFixedTransformationMatrix"></param>
        IBlurViewFacade SetHasFixedTransformationMatrix(bool hasFixedTransformationMatrix);

        /// <summary>
        /// Draws a drawable before the blur is draw. Useful to clear the canvas with a color/image when something is no being drawn under BlurView
        /// Set to null to disable the use of it. By default this is null
        /// </summary>
        /// <param name="frameClearDrawable"></param>
        IBlurViewFacade SetFrameClearDrawable(Drawable frameClearDrawable);

        IBlurViewFacade SetBlurRadius(float radius);

        IBlurViewFacade SetBlurAlgorithm(IBlurAlgorithm algorithm);

        /// <summary>
        /// Takes Android.Graphics.Color; convert a Xamarin.Forms Color with ToAndroid first.
        /// </summary>
        IBlurViewFacade SetOverlayColor(Color overlayColor);
    }
}
