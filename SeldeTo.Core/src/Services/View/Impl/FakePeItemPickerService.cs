/*
 * Picker service that never shows a page. Each ShowPicker call immediately passes ItemPicked, set
 * beforehand by the caller, to the selection callback and returns it as an already completed task.
 * The title, items, styles, autocomplete settings and modal flag are ignored, and neither method
 * reads IsShowing or DefaultStyleConfig.
 */
using System;
using System.Collections;
using System.Threading.Tasks;
using SeldeTo.Core.Component.Picker.ListView.Index;
using SeldeTo.Core.Component.Picker.Styles;
using SeldeTo.Core.Services.View.Configuration;

namespace SeldeTo.Core.Services.View.Impl
{
    public class FakePeItemPickerService : IPeItemPickerService
    {
        private Action<object> _onSelectCallback;

        public object ItemPicked { get; set; }
        public PePickerPageStyleConfig DefaultStyleConfig { get; set; }

        public bool IsShowing { get; set; }

        public Task<object> ShowPicker(string title, IList itemSource, ListConfiguration listConfig = null,
            IPePickerPageStyleConfig styleConfig = null, AutocompleteConfiguration autocompleteConfig = null, bool isModalPage = true)
        {
            // With a null listConfig the callback from the previous call is kept and invoked
            // again.
            if (listConfig != null)
            {
                _onSelectCallback = listConfig.OnSelectCallback;
            }

            ItemSelected();
            return Task.FromResult(ItemPicked);
        }

        public Task<object> ShowPicker(IList itemSource, string title, Func<object, string> stringConverterDelegate = null, IPickerDataIndexer dataIndexer = null, Action<object> onSelectCallback = null, object selectedItem = null, PePickerPageStyleConfig styleConfig = null, AutocompleteConfiguration autocompleteConfig = null, PickerDataDisplayStyle dataDisplayStyle = PickerDataDisplayStyle.None, bool isModalPage = true)
        {
            // This overload always replaces the stored callback, so passing null clears it.
            _onSelectCallback = onSelectCallback;

            ItemSelected();
            return Task.FromResult(ItemPicked);
        }

        private void ItemSelected()
        {
            _onSelectCallback?.Invoke(ItemPicked);
        }

    }
}
