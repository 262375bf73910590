/*
 * Gives the timeline list one cell-view object that serves both the Android and the iOS list
 * adapters. The constructor asks DependencyService for a new instance of the Android or the iOS
 * timeline cell-view implementation, chosen by the runtime platform, and keeps it for the object's
 * lifetime. Every other member forwards to that instance by casting it to the Android or the
 * iPhone list-view interface. So only the members for the current platform can run: casting to the
 * other platform's interface throws InvalidCastException unless the instance implements both.
 */
using System;
using prinevio.Sources.Pages;
using prinevio.Sources.Pages.Component.Timeline;
using prinevio.Sources.Pages.Component.Timeline.Data;
using NormeZo.Commons.Components.ZaltevanNativeListView;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Component.Timeline
{
    public class TimelineCellViews : ITimelineAndroidCellViews, ITimelineIosCellViews
    {
        readonly ITimelineCellViews _platformCellViews;

        public TimelineCellViews()
        {
            // Any platform other than Android, not only iOS, takes the iOS branch.
            if (Device.RuntimePlatform == Device.Android)
            {
                _platformCellViews = DependencyService.Get<ITimelineAndroidCellViews>(DependencyFetchTarget.NewInstance);
            }
            else
            {
                _platformCellViews = DependencyService.Get<ITimelineIosCellViews>(DependencyFetchTarget.NewInstance);
            }
        }

        /// <summary>
        /// Stores nothing itself: the selection handler lives on the platform instance, so reading
        /// it returns whatever that instance currently holds.
        /// </summary>
        public Action<TimelineCellViewData> Selected 
        {
            set => _platformCellViews.Selected  = value;
            get => _platformCellViews.Selected;
        }

        public object GetCellView(IZaltevanNativeListViewDataItem item, object convertView)
            => ((IZaltevanNativeListViewAndroidCellViews) _platformCellViews).GetCellView(item, convertView);

        public object GetSectionView(IZaltevanNativeListViewDataSection section, int sectionNumber, object convertView)
            => ((IZaltevanNativeListViewAndroidCellViews) _platformCellViews).GetSectionView(section, sectionNumber, convertView);
            
        /// <summary>
        /// This two-argument overload always returns null and never reaches the platform instance.
        /// </summary>
        public object GetSectionView(IZaltevanNativeListViewDataSection section, int sectionNumber)
            => null;

        public object GetSectionHeaderView(IZaltevanNativeListViewDataSection section, int sectionNumber, object tableView)
            => ((IZaltevanNativeListViewIphoneCellViews) _platformCellViews).GetSectionHeaderView(section, sectionNumber, tableView);
            
        /// <summary>
        /// The float overloads delegate to the int ones, and the int result widens to float.
        /// </summary>
        public float GetSectionViewHeight(IZaltevanNativeListViewDataSection section, int sectionNumber)
            => GetSectionViewHeight(sectionNumber);

        public int GetSectionViewHeight(int sectionNumber) 
            => ((IZaltevanNativeListViewIphoneCellViews) _platformCellViews).GetSectionViewHeight(sectionNumber);
            
        public object GetCell(IZaltevanNativeListViewDataItem item, object tableView)
            => ((IZaltevanNativeListViewIphoneCellViews) _platformCellViews).GetCell(item, tableView);

        public void UpdateCell(object cell, IZaltevanNativeListViewDataItem item) 
            => ((IZaltevanNativeListViewIphoneCellViews) _platformCellViews).UpdateCell(cell, item);
            
        /// <summary>
        /// The row argument is ignored; only the item decides the height.
        /// </summary>
        public float GetCellHeight(IZaltevanNativeListViewDataItem item, int row) => GetCellHeight(item);
        
        public int GetCellHeight(IZaltevanNativeListViewDataItem item) 
            => ((IZaltevanNativeListViewIphoneCellViews) _platformCellViews).GetCellHeight(item);
    }
}
