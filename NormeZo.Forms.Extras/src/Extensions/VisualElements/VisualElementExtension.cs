/*
 * Extends visual elements with a named style that is reapplied whenever the renderer changes, a
 * position summed up the parent chain, and a tag kept by the shared view tag service.
 */
using Xamarin.Forms;

using NormeZo.Forms.Extras.Utils;
using NormeZo.Forms.Extras.ViewTags;

namespace NormeZo.Forms.Extras.Extensions.VisualElements
{
    public static class VisualElementExtension
    {
        const string Renderer = "Renderer";

        /// <summary>
        /// The style is applied now and again on each Renderer property change; every call
        /// subscribes one more handler.
        /// </summary>
        public static void SetStyleName(this VisualElement target, string stylename)
        {
            target.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == Renderer)
                    StaticResources.TrySetStyle(target, stylename);
            };

            StaticResources.TrySetStyle(target, stylename);
        }

        public static Rectangle GetAbsoluteScreenRect(this VisualElement view)
        {
            double absoluteX = view.X;
            double absoluteY = view.Y;
            // Walking stops at the first parent that is not a VisualElement; a view at (5,5)
            // inside parents at (10,0) and (0,20) yields (15,25).
            var parent = view.Parent as VisualElement;
            while (parent != null)
            {
                absoluteX += parent.X;
                absoluteY += parent.Y;
                parent = parent.Parent as VisualElement;
            }
            return new Rectangle(absoluteX, absoluteY, view.Width, view.Height);
        }

        public static void SetTag(this VisualElement view, object tag)
            => ViewTagService.Current.SetTag(view, tag);

        public static object GetTag(this VisualElement view)
            => ViewTagService.Current.GetTag(view);
    }
}
