/*
 * Shows a picker over a non-generic IList and returns the chosen item as object. Only items and
 * title are required. The string converter, indexer, select callback, initial selection, style,
 * autocomplete and display style are optional, and the picker is modal by default. IsShowing
 * reports whether a picker is showing.
 */
using SeldeTo.Core.Component.Picker.ListView.Index;
using SeldeTo.Core.Component.Picker.Styles;
using SeldeTo.Core.Services.View.Configuration;
using System;
using System.Collections;
using System.Threading.Tasks;

namespace SeldeTo.Core.Services.View
{
	public interface IPeItemPickerService
	{
		PePickerPageStyleConfig DefaultStyleConfig { get; set; }

		bool IsShowing { get; }

		Task<object> ShowPicker(
			IList itemSource,
			string title,
			Func<object, string> stringConverterDelegate = null,
			IPickerDataIndexer dataIndexer = null,
			Action<object> onSelectCallback = null,
			object selectedItem = null,
			PePickerPageStyleConfig styleConfig = null,
			AutocompleteConfiguration autocompleteConfig = null,
			Component.Picker.Styles.PickerDataDisplayStyle dataDisplayStyle = Component.Picker.Styles.PickerDataDisplayStyle.None,
			bool isModalPage = true);
	}
}
