// Stand-in phone class for SeldeTo.Core.Droid's PickerAndroidCellViews (Picker/PickerAndroidCellViews.cs), the
// IPickerAndroidCellViews that SeldeTo.Core's PickerCellViews gets from Forms' DependencyService:
// instead of the Android picker rows, Forms views the phone's screen shows - an item's text and a
// section's title, a touch on either calling Selected or SelectedSection with it. The styles and
// the highlighter only colour the Android rows.
using System;
using NormeZo.Commons.Components.ZaltevanListView;
using SeldeTo.Core.Component.Picker.ListView;
using SeldeTo.Core.Component.Picker.Styles;
using SeldeTo.Core.Services.View.PeItemPickerService.Autocomplete;
using Xamarin.Forms;

namespace StandIn.Phone
{
	public class PickerAndroidCellViews : IPickerAndroidCellViews
	{
		public Action<IZaltevanListViewDataItem> Selected { get; set; }

		public Action<IZaltevanListViewDataSection> SelectedSection { get; set; }

		public PickerSectionViewStyle SectionViewStyle { get; set; }

		public PickerCellViewStyle CellViewStyle { get; set; }

		public IAutocompleteHighlighter AutocompleteHighlighter { get; set; }

		public object GetCellView(IZaltevanListViewDataItem item, object convertView) =>
			Touchable(((PickerItemViewModel)item).Item, () => Selected(item));

		public object GetSectionView(IZaltevanListViewDataSection section, int sectionNumber, object convertView) =>
			Touchable(section.Title, () => SelectedSection(section));

		static View Touchable(string text, Action click)
		{
			var view = new StackLayout { Children = { new Label { Text = text } } };
			view.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(click) });
			return view;
		}
	}
}
