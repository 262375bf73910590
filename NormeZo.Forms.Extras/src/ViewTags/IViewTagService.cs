/*
 * Attaches an arbitrary object tag to a VisualElement and reads it back.
 */
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.ViewTags
{
    public interface IViewTagService
    {
        void SetTag(VisualElement view, object tag);
        object GetTag(VisualElement view);
    }
}
