// Stand-in phone class for prinevio.Droid's TimelineAndroidCellViews (Component/Timeline/TimelineAndroidCellViews.cs),
// the ITimelineAndroidCellViews that TimelineCellViews gets from Forms' DependencyService (a new one
// for each list): instead of the inflated Android rows, Forms views the phone's screen shows - an
// entry's date, title (bold while unread) and subtitle, a touch on it selecting the entry, and a
// section's title in capitals.
using System;
using NormeZo.Commons.Components.ZaltevanNativeListView;
using prinevio.Sources.Pages.Component.Timeline;
using prinevio.Sources.Pages.Component.Timeline.Data;
using Xamarin.Forms;

namespace StandIn.Phone
{
	public class TimelineAndroidCellViews : ITimelineAndroidCellViews
	{
		public Action<TimelineCellViewData> Selected { get; set; } = delegate { };

		public object GetCellView(IZaltevanNativeListViewDataItem item, object convertView)
		{
			var data = (TimelineCellViewData)item;
			var cell = new StackLayout
			{
				Children =
				{
					new Label { Text = data.Date.ToString("d") },
					new Label { Text = data.Title, FontAttributes = data.IsRead ? FontAttributes.None : FontAttributes.Bold },
					new Label { Text = data.SubTitle }
				}
			};
			cell.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => Selected(data)) });
			return cell;
		}

		public object GetSectionView(IZaltevanNativeListViewDataSection section, int sectionNumber, object convertView) =>
			new Label { Text = section.Title.ToUpper() };
	}
}
