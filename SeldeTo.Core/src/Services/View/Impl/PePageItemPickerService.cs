/*
 * Shows a list of items on a picker page and returns the chosen item as a task result. ShowPicker
 * builds the page view model, navigates to the page either modally or by push, and then awaits a
 * TaskCompletionSource that the view model completes through OnSelect with the item or through
 * OnGoBack with null. The modal flag chosen at navigation time is kept so that the matching back
 * navigation is used after a selection. Only one picker may be pending at once.
 */
using System;
using System.Collections;
using System.Threading.Tasks;
using SeldeTo.Core.Component.Picker;
using SeldeTo.Core.Component.Picker.ListView.Index;
using SeldeTo.Core.Component.Picker.Styles;
using SeldeTo.Core.Services.Navigation;
using SeldeTo.Core.Services.View.Configuration;
using NormeZo.Localization.Services;
using NormeZo.Time.Services;

namespace SeldeTo.Core.Services.View.Impl {
    public class PePageItemPickerService : IPeItemPickerService {
        private readonly IPeNavigationService _navigation;
        private Action<object> _callback;

        /// <summary>
        /// Key under which the constructor registers the picker page type and under which the page
        /// is later navigated to.
        /// </summary>
        private string _pageKey = typeof (PePageItemPickerService).FullName;

        private TaskCompletionSource<object> _tcs;
        private bool _isModalPage;

        public PePageItemPickerService (IPeNavigationService navigation) {
            _navigation = navigation;

            _navigation.Configure (_pageKey, typeof (PePickerPage));
        }

        public PePickerPageStyleConfig DefaultStyleConfig {
            get;
            set;
        }

        public bool IsShowing {
            // True from the moment ShowPicker creates a completion source until OnSelect or
            // OnGoBack sets its result.
            get { return _tcs != null && !_tcs.Task.IsCompleted; }
        }

        public async Task<object> ShowPicker (IList itemSource, string title, Func<object, string> stringConverterDelegate = null,
            IPickerDataIndexer dataIndexer = null, Action<object> onSelectCallback = null, object selectedItem = null, PePickerPageStyleConfig styleConfig = null, AutocompleteConfiguration autocompleteConfig = null, 
            PickerDataDisplayStyle dataDisplayStyle = PickerDataDisplayStyle.None, bool isModalPage = true) {
            if (IsShowing) {
                throw new InvalidOperationException ("you can show a single picker at a time");
            }

            if (stringConverterDelegate == null) {
                stringConverterDelegate = ConvertToString;
            }

            _tcs = new TaskCompletionSource<object> ();
            _callback = onSelectCallback;

            PePickerPageStyleConfig pageStyleConfig = styleConfig ?? DefaultStyleConfig;

            // Without a custom indexer, items are indexed alphabetically by the same string
            // conversion used for display.
            IPickerDataIndexer indexerForItemSource = dataIndexer ?? new PickerDataAlphabeticalIndexer (stringConverterDelegate);

            PePickerPageViewModel pageViewModel = new PePickerPageViewModel (
                _navigation, isModalPage, itemSource, dataDisplayStyle, stringConverterDelegate, indexerForItemSource,
                title, selectedItem) {
                    OnSelectDelegate = OnSelect,
                    OnGoBackDelegate = OnGoBack
                };

            await NavigateToPickerPage (isModalPage, pageViewModel, pageStyleConfig, autocompleteConfig);

            // Resumes only when the page view model calls back; after a selection, this happens
            // once the page has already been dismissed.
            return await _tcs.Task;
        }

        private Task NavigateToPickerPage (bool isModalPage, IPePickerPageViewModel pageViewModel,
            PePickerPageStyleConfig pageStyleConfig,
            AutocompleteConfiguration autocompleteConfig) {

            _isModalPage = isModalPage;

            return _isModalPage 
                ? _navigation.NavigateToModal (_pageKey, true, pageViewModel, pageStyleConfig, autocompleteConfig) 
                : _navigation.NavigateTo (_pageKey, true, pageViewModel, pageStyleConfig, autocompleteConfig);
        }

        private Task GoBack () {
            return _isModalPage ? _navigation.GoBackModal () : _navigation.GoBack ();
        }

        /// <summary>
        /// Default display text; a null item would throw here, since ToString is called on it
        /// directly.
        /// </summary>
        private string ConvertToString (object arg) {
            return arg.ToString ();
        }

        private async void OnSelect (PePickerPageViewModel sender, object item) {
            // break retain cycle
            sender.OnSelectDelegate = null;

            // call select callback if any
            if (_callback != null) {
                _callback (item);
            }

            await GoBack ();

            // signal that item is selected
            _tcs.SetResult (item);
        }

        /// <summary>
        /// Sets a null result without navigating, so a dismissed picker yields null to the
        /// ShowPicker caller.
        /// </summary>
        private void OnGoBack (PePickerPageViewModel sender) {
            _tcs.SetResult (null);
        }
    }
}
