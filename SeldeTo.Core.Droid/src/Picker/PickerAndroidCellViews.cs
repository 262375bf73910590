/*
 * Supplies the Android views that a native list asks for: one per picker item and one per section
 * header, reusing a recycled view only when it already has the right type. The host sets the
 * style, highlighter and callback properties first. Each view returned is bound to its model and
 * wired so that a tap calls Selected with the item or SelectedSection with the section.
 */
using System;
using NormeZo.Commons.Components.ZaltevanNativeListView;
using SeldeTo.Core.Component.Picker.ListView;
using SeldeTo.Core.Component.Picker.Styles;
using SeldeTo.Core.Services.View.PeItemPickerService.Autocomplete;
using NormeZo.Utils.Droid;
using Android.Views;

namespace SeldeTo.Core.Droid.Component.Picker
{
    public class PickerAndroidCellViews : IPickerAndroidCellViews
    {
        public Action<IZaltevanNativeListViewDataItem> Selected { get; set; }
        public Action<IZaltevanNativeListViewDataSection> SelectedSection { get; set; }
        public PickerSectionViewStyle SectionViewStyle { get; set; }
        public PickerCellViewStyle CellViewStyle { get; set; }
        public IAutocompleteHighlighter AutocompleteHighlighter { get; set; }

        /// <summary>
        /// The `as` cast gives a null model for any item that is not a PickerItemViewModel.
        /// </summary>
        public object GetCellView(IZaltevanNativeListViewDataItem item, object convertView)
        {
            return BuildCellView(item as PickerItemViewModel, convertView as View);
        }

        public object GetSectionView(IZaltevanNativeListViewDataSection section, int sectionNumber, object convertView)
        {
            return BuildSectionView(section, convertView as View);
        }

        /// <summary>
        /// Any recycled view that is not a PickerViewCell, or a null one, leads to a new cell.
        /// Initialize runs before Model is set, because the model update writes into child views
        /// that Initialize creates.
        /// </summary>
        View BuildCellView(PickerItemViewModel item, View view)
        {
            PickerViewCell itemView;
            if (view == null || !(view is PickerViewCell))
            {
                itemView = new PickerViewCell(PlatformUtils.Context, CellViewStyle, AutocompleteHighlighter);
                itemView.Initialize();
            }
            else
            {
                itemView = view as PickerViewCell;
            }
            itemView.Model = item;
            // The lambda captures this call's item, so a tap reports the item the cell was bound
            // to on this call.
            itemView.AddClick(() => Selected(item));
            return itemView;
        }

        View BuildSectionView(IZaltevanNativeListViewDataSection section, View view)
        {
            PickerSectionView itemView;
            if (view == null || !(view is PickerSectionView))
            {
                itemView = new PickerSectionView(PlatformUtils.Context, SectionViewStyle);
                itemView.Initialize();
            }
            else
            {
                itemView = view as PickerSectionView;
            }
            itemView.Model = section;
            itemView.AddClick(() => SelectedSection(section));
            return itemView;
        }
    }
}
