using Xamarin.Forms;

namespace prinevio.Sources.Extensions
{
	/// <summary>
	/// Extensions for VisualElement Type
	/// </summary>
	public static class VisualElementExtensions
	{
		/// <summary>
		/// Gets the view position in parent
		/// </summary>
		/// <param name="view">The view</param>
		/// <param name="parent">The parent view</param>
		/// <returns>The position of the view in its parent given in params</returns>
		public static Point GetPositionOfViewInParent(this VisualElement view, VisualElement parent)
		{
			var target = new Point(view.X, view.Y);

			// The recursion stops when it reaches parent, so the offsets of parent itself are not
			// included. If parent is not an ancestor, the offsets are summed up to the root.
			var view_parent = view.Parent as VisualElement;
			if (view_parent != null && view_parent != parent)
			{
				var point = GetPositionOfViewInParent(view_parent, parent);
				target.X += point.X;
				target.Y += point.Y;
			}

			return target;
		}
	}
}
