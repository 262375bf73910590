/*
 * Forwards picker list cell and section view requests to a platform-specific implementation looked
 * up through Xamarin.Forms DependencyService, so shared code can hand one object to both the
 * Android and iOS list views. The configuration setters use Device.OnPlatform to choose the iOS or
 * Android implementation at run time. Each get method is instead bound to one platform's
 * implementation by its signature. The constructor already pushes the styles through those
 * setters, so an implementation for the current platform must be registered before an instance is
 * created.
 */
using System;
using SeldeTo.Core.Component.Picker.Styles;
using SeldeTo.Core.Services.View.PeItemPickerService.Autocomplete;
using NormeZo.Commons.Components.ZaltevanListView;
using Xamarin.Forms;

namespace SeldeTo.Core.Component.Picker.ListView
{    
    public class PickerCellViews : IPickerAndroidCellViews, IPickerIOSCellViews, IPickerCellViews
    {
        /// <summary>
        /// Expression-bodied, so DependencyService is queried again on every use instead of the
        /// result being held in a field; the iOS lookup below works the same way.
        /// </summary>
        private static IPickerAndroidCellViews AndroidCellViews => DependencyService.Get<IPickerAndroidCellViews>();
        private static IPickerIOSCellViews IOSCellViews => DependencyService.Get<IPickerIOSCellViews>();

        /// <summary>
        /// The arguments go through the write-only properties below, so the styles and the
        /// highlighter (null when omitted) land on the current platform's implementation, not on
        /// this object.
        /// </summary>
        public PickerCellViews(PickerSectionViewStyle sectionViewStyle, PickerCellViewStyle cellViewStyle, IAutocompleteHighlighter autocompleteHiglighter = null)
        {
            SectionViewStyle = sectionViewStyle;
            CellViewStyle = cellViewStyle;

            AutocompleteHighlighter = autocompleteHiglighter;
        }

        /// <summary>
        /// Write-only, and nothing is stored here: the callback goes to the iOS or Android
        /// implementation, and on any other platform neither action runs, so the value is dropped.
        /// </summary>
        public Action<IZaltevanListViewDataItem> Selected
        {
            set
            {
                Device.OnPlatform(
                    iOS: () => { IOSCellViews.Selected = value; },
                    Android: () => { AndroidCellViews.Selected = value; }
                );
            }
        }

        public Action<IZaltevanListViewDataSection> SelectedSection
        {
            set
            {
                Device.OnPlatform(
                    iOS: () => { IOSCellViews.SelectedSection = value; },
                    Android: () => { AndroidCellViews.SelectedSection = value; }
                );
            }
        }

        /// <summary>
        /// The same forwarding pattern as Selected; there is no getter, so a style set here cannot
        /// be read back through this class.
        /// </summary>
        public PickerSectionViewStyle SectionViewStyle
        {
            set
            {
                Device.OnPlatform(
                    iOS: () => { IOSCellViews.SectionViewStyle = value; },
                    Android: () => { AndroidCellViews.SectionViewStyle = value; }
                );
            }
        }

        public PickerCellViewStyle CellViewStyle
        {
            set
            {
                Device.OnPlatform(
                    iOS: () => { IOSCellViews.CellViewStyle = value; },
                    Android: () => { AndroidCellViews.CellViewStyle = value; }
                );
            }
        }

        public IAutocompleteHighlighter AutocompleteHighlighter
        {
            set
            {
                Device.OnPlatform(
                    iOS: () => { IOSCellViews.AutocompleteHighlighter = value; },
                    Android: () => { AndroidCellViews.AutocompleteHighlighter = value; }
                );
            }
        }

        /// <summary>
        /// This Android-style overload takes a view to reuse as convertView, and it calls the
        /// Android implementation whatever platform is running.
        /// </summary>
        public object GetCellView(IZaltevanListViewDataItem item, object convertView)
        {
            return AndroidCellViews.GetCellView(item, convertView);
        }

        /// <summary>
        /// It differs from the iOS overload below only by the convertView argument, and it is
        /// served by the Android implementation.
        /// </summary>
        public object GetSectionView(IZaltevanListViewDataSection section, int sectionNumber, object convertView)
        {
            return AndroidCellViews.GetSectionView(section, sectionNumber, convertView);
        }

        #region IOS

        /// <summary>
        /// This two-argument overload is served by the iOS implementation.
        /// </summary>
        public object GetSectionView(IZaltevanListViewDataSection section, int sectionNumber)
        {
            return IOSCellViews.GetSectionView(section, sectionNumber);
        }

        public object GetSectionHeaderView(IZaltevanListViewDataSection section, int sectionNumber, object tableView)
        {
            return IOSCellViews.GetSectionHeaderView(section, sectionNumber, tableView);
        }

        /// <summary>
        /// The integer and float height overloads both defer to the iOS implementation; this class
        /// adds no conversion between them.
        /// </summary>
        public int GetSectionViewHeight(int sectionNumber)
        {
            return IOSCellViews.GetSectionViewHeight(sectionNumber);
        }

        public float GetSectionViewHeight(IZaltevanListViewDataSection section, int sectionNumber)
        {
            return IOSCellViews.GetSectionViewHeight(section, sectionNumber);
        }

        public object GetCell(IZaltevanListViewDataItem item, object tableView)
        {
            return IOSCellViews.GetCell(item, tableView);
        }

        /// <summary>
        /// The cell object is handed to the iOS implementation untyped, and this class does no
        /// checking of its kind.
        /// </summary>
        public void UpdateCell(object cell, IZaltevanListViewDataItem item)
        {
            IOSCellViews.UpdateCell(cell, item);
        }

        public int GetCellHeight(IZaltevanListViewDataItem item)
        {
            return IOSCellViews.GetCellHeight(item);
        }

        public float GetCellHeight(IZaltevanListViewDataItem item, int row)
        {
            return IOSCellViews.GetCellHeight(item, row);
        }


        #endregion
    }
}
