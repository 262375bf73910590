/*
 * BlurView is a View with no content of its own. It starts with a transparent background and
 * carries two bindable settings, AndroidRootView and AndroidFixedTransformationMatrix, for code
 * outside this class to read.
 */
using Xamarin.Forms;

namespace NormeZo.UIComponents.Views
{
    public class BlurView : View
    {
        public BlurView()
        {
            // Set in the constructor, so this is only the starting value; a BackgroundColor set
            // later in XAML or code replaces it.
            BackgroundColor = Color.Transparent;
        }

        /// <summary>
        /// Defaults to null and holds a reference to another VisualElement; it has no change
        /// callback.
        /// </summary>
        public static readonly BindableProperty AndroidRootViewProperty =
            BindableProperty.Create(
                nameof(AndroidRootView),
                typeof(VisualElement),
                typeof(BlurView),
                null);

        public VisualElement AndroidRootView
        {
            get { return (VisualElement)GetValue(AndroidRootViewProperty); }
            set { SetValue(AndroidRootViewProperty, value); }
        }

        /// <summary>
        /// Defaults to true and has no change callback.
        /// </summary>
        public static readonly BindableProperty AndroidFixedTransformationMatrixProperty =
            BindableProperty.Create(
                nameof(AndroidFixedTransformationMatrix),
                typeof(bool),
                typeof(BlurView),
                true);

        public bool AndroidFixedTransformationMatrix
        {
            get { return (bool)GetValue(AndroidFixedTransformationMatrixProperty); }
            set { SetValue(AndroidFixedTransformationMatrixProperty, value); }
        }
    }
}
