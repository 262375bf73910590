// Stand-in phone class for the Android IAutocompletionWithIconAndroidCellViews (not in the repo) that
// NormeZo.Commons' AutocompletionWithIconCellViews gets from Forms' DependencyService (a new one for
// each suggestions list): instead of the Android rows, Forms views the phone's screen shows - a
// suggestion's icon and text; a touch on it is a touch down then a selection of that suggestion,
// as the Android row reports a click.
using System;
using NormeZo.Commons.Components.FieldAutocompletion;
using NormeZo.Commons.Components.FieldAutocompletion.AutocompletionWithIcon.CellViews;
using NormeZo.Commons.Components.FieldAutocompletion.AutocompletionWithIcon.ViewModels;
using NormeZo.Commons.Components.ZaltevanNativeListView;
using Xamarin.Forms;

namespace StandIn.Phone
{
	public class AutocompletionWithIconAndroidCellViews : IAutocompletionWithIconAndroidCellViews
	{
		public event Action<ISuggestion> Selected = delegate { };

		public event Action<ISuggestion> TouchDown = delegate { };

		public event Action<ISuggestion> TouchCancel = delegate { };

		public object GetCellView(IZaltevanNativeListViewDataItem item, object convertView)
		{
			var suggestion = (AutocompletionWithIconDataItem)item;
			var cell = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Children =
				{
					new Image { Source = suggestion.IconSource, IsVisible = suggestion.IconIsVisible },
					new Label { Text = suggestion.Text, TextColor = suggestion.TextColor }
				}
			};
			cell.GestureRecognizers.Add(new TapGestureRecognizer
			{
				Command = new Command(() =>
				{
					TouchDown(suggestion);
					Selected(suggestion);
				})
			});
			return cell;
		}

		public object GetSectionView(IZaltevanNativeListViewDataSection section, int sectionNumber, object convertView) =>
			new Label { Text = section.Title };
	}
}
