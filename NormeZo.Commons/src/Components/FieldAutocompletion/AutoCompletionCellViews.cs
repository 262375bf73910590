using System;
using NormeZo.Commons.Components.ZaltevanNativeListView;
using Xamarin.Forms;

namespace NormeZo.Commons.Components.FieldAutocompletion
{
    /// <summary>
    /// Cell views of a suggestions list, made by the platform: the TAndroid or TIOS implementation
    /// registered in the DependencyService, a new one for each list.
    /// </summary>
    public abstract class AutoCompletionCellViews<TAndroid, TIOS> : IAutocompletionCellViews, IZaltevanNativeListViewAndroidCellViews, IZaltevanNativeListViewIphoneCellViews
        where TAndroid : class, IAutocompletionCellViews, IZaltevanNativeListViewAndroidCellViews
        where TIOS : class, IAutocompletionCellViews, IZaltevanNativeListViewIphoneCellViews
    {
        /// <summary>
        /// Holds the TIOS instance on iOS and the TAndroid instance everywhere else, typed by the
        /// interface both share.
        /// </summary>
        readonly IAutocompletionCellViews _platformCellViews;

        protected AutoCompletionCellViews()
        {
            // Any platform other than iOS gets the Android implementation. Each list gets a new
            // instance, so event handlers are never shared between lists. The matching type must
            // be registered in the DependencyService.
            _platformCellViews = Device.RuntimePlatform == Device.iOS
                ? (IAutocompletionCellViews)DependencyService.Get<TIOS>(DependencyFetchTarget.NewInstance)
                : DependencyService.Get<TAndroid>(DependencyFetchTarget.NewInstance);
        }

        public event Action<ISuggestion> Selected
        {
            // Handlers are stored on the platform instance, so removing one here needs the same
            // delegate that was added.
            add => _platformCellViews.Selected += value;
            remove => _platformCellViews.Selected -= value;
        }

        public event Action<ISuggestion> TouchDown
        {
            add => _platformCellViews.TouchDown += value;
            remove => _platformCellViews.TouchDown -= value;
        }

        public event Action<ISuggestion> TouchCancel
        {
            add => _platformCellViews.TouchCancel += value;
            remove => _platformCellViews.TouchCancel -= value;
        }

        /// <summary>
        /// Android-only. On iOS the held instance is a TIOS, and this cast throws
        /// InvalidCastException unless that object is also a TAndroid.
        /// </summary>
        public object GetCellView(IZaltevanNativeListViewDataItem item, object convertView)
            => ((TAndroid)_platformCellViews).GetCellView(item, convertView);

        public object GetSectionView(IZaltevanNativeListViewDataSection section, int sectionNumber, object convertView)
            => ((TAndroid)_platformCellViews).GetSectionView(section, sectionNumber, convertView);

        /// <summary>
        /// iOS-only. On other platforms this cast throws InvalidCastException unless the held
        /// object is also a TIOS.
        /// </summary>
        public object GetSectionHeaderView(IZaltevanNativeListViewDataSection section, int sectionNumber, object tableView)
            => ((TIOS)_platformCellViews).GetSectionHeaderView(section, sectionNumber, tableView);

        public int GetSectionViewHeight(int sectionNumber)
            => ((TIOS)_platformCellViews).GetSectionViewHeight(sectionNumber);

        public object GetCell(IZaltevanNativeListViewDataItem item, object tableView)
            => ((TIOS)_platformCellViews).GetCell(item, tableView);

        public void UpdateCell(object cell, IZaltevanNativeListViewDataItem item)
            => ((TIOS)_platformCellViews).UpdateCell(cell, item);

        public int GetCellHeight(IZaltevanNativeListViewDataItem item)
            => ((TIOS)_platformCellViews).GetCellHeight(item);
    }
}
