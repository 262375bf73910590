/*
 * Builds and recycles native Android views for a timeline list. Item rows are TimelineListViewCell
 * views inflated from Timeline_item, and section headers are TimelineListViewSection views
 * inflated from Timeline_section. The interface methods take untyped items and views, cast them
 * and hand them to the private builders. A recycled view is reused only when its Id matches the
 * expected layout root; otherwise a fresh view is inflated and initialized, and the model is
 * assigned in both cases.
 */
using NormeZo.Commons.Components.ZaltevanNativeListView;
using prinevio.Sources.Pages.Component.Timeline;
using prinevio.Sources.Pages.Component.Timeline.Data;
using Android.Content;
using Xamarin.Forms.Platform.Android;
using prinevio.Droid.Sources.Extension;
using Xamarin.Forms;
using Android.Views;
using System;
using Android.Graphics;
using Xamarin.Forms.Platform.Android.AppCompat;
using Android.App;
using Android.Content.Res;
using Android;
using FFImageLoading;
using FFImageLoading.Cache;
using Android.Graphics.Drawables;
using Android.Widget;
using Android.OS;
using Android.Webkit;
using View = Android.Views.View;

namespace prinevio.Droid.Sources.Component.Timeline
{
    public class TimelineAndroidCellViews : ITimelineAndroidCellViews
    {
		/// <summary>
		/// Defaults to an empty delegate, so row clicks can invoke it without a null check when no
		/// handler is set.
		/// </summary>
		public Action<TimelineCellViewData> Selected { get; set; } = delegate { };

		public object GetCellView(IZaltevanNativeListViewDataItem item, object convertView)
		{
			return GetCellView(item as TimelineCellViewData, convertView as View);
		}

		public object GetSectionView(IZaltevanNativeListViewDataSection section, int sectionNumber, object convertView)
		{
			return BuildSectionView(section, sectionNumber, convertView as View);
		}

		private View GetCellView(TimelineCellViewData item, View view)
        {
			TimelineListViewCell cellview;
			// The Id check rejects recycled views that come from the other layout.
			if (view == null || view.Id != Resource.Id.timelineItemView)
			{
				cellview = LayoutInflater.From(global::Android.App.Application.Context.ApplicationContext).Inflate(Resource.Layout.Timeline_item, null) as TimelineListViewCell;
				cellview.Initialize();
			}
			else
			{
				cellview = view as TimelineListViewCell;
			}
			cellview.Model = item;
			cellview.AddClick(() => Selected(item));

			return cellview;
		}

		private View BuildSectionView(IZaltevanNativeListViewDataSection section, int position, View view)
		{
			TimelineListViewSection sectionView;
			if (view == null || view.Id != Resource.Id.timelineSectionView)
			{
				sectionView = LayoutInflater.From(global::Android.App.Application.Context.ApplicationContext).Inflate(Resource.Layout.Timeline_section, null) as TimelineListViewSection;
				sectionView.Initialize();
			}
			else
			{
				sectionView = view as TimelineListViewSection;
			}
			sectionView.Model = section;
			// Only the section at position 0 is flagged as first.
			sectionView.UpdateFirst(position == 0);
			return sectionView;
		}
	}
}
