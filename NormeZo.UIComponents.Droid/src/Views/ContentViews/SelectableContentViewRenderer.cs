/*
 * Adds one behavior to the touchable renderer: when the element's IsSelected changes,
 * UpdateAccessibility runs again, so the content description and accessibility importance are
 * recomputed from the element.
 */
using System.ComponentModel;
using Android.Content;
using NormeZo.UIComponents.Views.ContentViews;

namespace NormeZo.UIComponents.Droid.Views.ContentViews
{
    public class SelectableContentViewRenderer : TouchableContentViewRenderer
    {
        public SelectableContentViewRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == SelectableContentView.IsSelectedProperty.PropertyName)
            {
                UpdateAccessibility();
            }
        }
    }
}
