/*
 * Hosts a native blur view for the Forms BlurView and configures it from the element's properties.
 * On attach it creates the native view if missing and sets it up against a root view. It then
 * applies the fixed-transformation flag, enables blurring from IsVisible and applies
 * BackgroundColor as the overlay color. Later changes to IsVisible, AndroidRootView or
 * AndroidFixedTransformationMatrix each rerun only their own step. Setup needs an Activity
 * context, which supplies the root view and the frame-clear background.
 */
using Android.App;
using Android.Content;
using System.ComponentModel;
using Android.OS;

using NormeZo.UIComponents.Droid.Views;
using NormeZo.UIComponents.Droid.Views.Blur.Algorithms;
using Xamarin.Forms.Platform.Android;
using NormeZo.UIComponents.Views;
using Debug = System.Diagnostics.Debug;
using View = Android.Views.View;
using BlurView = NormeZo.UIComponents.Droid.Views.Blur.BlurView;
using Android.Graphics.Drawables;
using NormeZo.LoggerFacade;
using Plugin.CurrentActivity;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NormeZo.UIComponents.Views.BlurView), typeof(BlurViewRenderer))]
namespace NormeZo.UIComponents.Droid.Views
{
    public class BlurViewRenderer : Xamarin.Forms.Platform.Android.ViewRenderer<NormeZo.UIComponents.Views.BlurView, Blur.BlurView>
    {
        private static readonly ILogger Logger = Log.ForContext<BlurViewRenderer>();

        public BlurViewRenderer(Context context) : base(context)
        {
            // With AutoPackage off, the base renderer does not create renderers for child elements
            // inside the native blur view.
            AutoPackage = false;
        }

        protected override Blur.BlurView CreateNativeControl()
        {
            return new Blur.BlurView(Context);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<NormeZo.UIComponents.Views.BlurView> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {                
                // The native view is created only once; a later element reuses it but still goes
                // through setup again.
                if (Control == null)
                {
                    SetNativeControl(CreateNativeControl());
                }
                
                SetupBlur();
                SetBlurHasFixedTransformationMatrix(e.NewElement.AndroidFixedTransformationMatrix);
                SetBlurIsEnabled(e.NewElement.IsVisible);

                UpdateBackgroundColor();
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == Xamarin.Forms.VisualElement.IsVisibleProperty.PropertyName)
            {
                SetBlurIsEnabled(Element.IsVisible);
            }
            else if (e.PropertyName == UIComponents.Views.BlurView.AndroidRootViewProperty.PropertyName)
            {
                SetupBlur();
            }
            else if (e.PropertyName == UIComponents.Views.BlurView.AndroidFixedTransformationMatrixProperty.PropertyName)
            {
                SetBlurHasFixedTransformationMatrix(Element.AndroidFixedTransformationMatrix);
            }
        }

        /// <summary>
        /// The Forms background color goes to the blur overlay color instead of the view
        /// background. The null check covers calls made before the native view exists.
        /// </summary>
        protected override void UpdateBackgroundColor()
        {
            Control?.SetOverlayColor(Element.BackgroundColor.ToAndroid());
        }

        private void SetupBlur()
        {
            // Both are needed: the element supplies the root view choice and the native view
            // receives the setup.
            if (Element == null || Control == null)
            {
                return;
            }

            // Window, decor view and background all come from the Activity, so any other context
            // type ends setup here with an error logged.
            var activity = Context as Activity;

            if (activity == null)
            {
                Logger.Error("Cannot setup the BlurView because given Android context is not an Activity.");
                return;
            }

            /*
             * Strategy to blur follow:
             * 1. Obtain native decor view as substrate for touch handling and root view
             * 2. a) Check if specific root view was set, if so respective renderer
             *    b) Fallback to native root view, which is actually the whole Activity since its underlying Xamarin Forms Renderer covers the whole screen
             */
            var nativeDecorView = activity.Window.DecorView;
            IVisualElementRenderer specificRootView = null;
            if (Element.AndroidRootView != null)
            {
                specificRootView = Platform.GetRenderer(Element.AndroidRootView);
            }
            // A root view element without a renderer falls back to the decor view's root, the same
            // as when none is set.
            var nativeRootView = specificRootView != null ? specificRootView.View : nativeDecorView.RootView;
            // The decor view's background serves as the frame clear drawable, and a new
            // RenderScriptBlur bound to this context is the algorithm.
            Control.SetupWith(nativeRootView)
                   .SetFrameClearDrawable(nativeDecorView.Background)
                   .SetBlurAlgorithm(new RenderScriptBlur(Context));
        }

        private void SetBlurIsEnabled(bool enabled)
        {
            Control?.SetBlurEnabled(enabled);
        }

        private void SetBlurHasFixedTransformationMatrix(bool hasFixedTransformationMatrix)
        {
            Control?.SetHasFixedTransformationMatrix(hasFixedTransformationMatrix);
        }
    }
}
