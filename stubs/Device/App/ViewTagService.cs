// Stand-in phone class for the Android IViewTagService (not in the repo) that NormeZo.Forms.Extras'
// ViewTagService gets from Forms' DependencyService: as Android's View.Tag on the view's native
// view, a tag kept with each view for as long as the view lives.
using System.Runtime.CompilerServices;
using NormeZo.Forms.Extras.ViewTags;
using Xamarin.Forms;

namespace StandIn.Phone
{
	public class ViewTagService : IViewTagService
	{
		readonly ConditionalWeakTable<VisualElement, object> _tags = new ConditionalWeakTable<VisualElement, object>();

		public void SetTag(VisualElement view, object tag)
		{
			_tags.Remove(view);
			_tags.Add(view, tag);
		}

		public object GetTag(VisualElement view) => _tags.TryGetValue(view, out var tag) ? tag : null;
	}
}
