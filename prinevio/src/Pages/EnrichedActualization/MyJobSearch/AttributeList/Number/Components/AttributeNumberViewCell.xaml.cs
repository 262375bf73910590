/*
 * Presents one numeric attribute cell that swaps between an editable number entry and a read-only
 * display view, driven by its AttributeNumberCellViewModel and the entry's focus state. When a
 * view model is bound, the cell draws its state and subscribes to view-model and entry events.
 * Tapping the cell reveals and focuses the entry. Focus changes and changes to IsValueEmpty
 * recompute icon and visibility, and Dispose unsubscribes.
 */
using System;
using System.ComponentModel;

using Xamarin.Forms;
using GalaSoft.MvvmLight;
using NormeZo.UIComponents.Utils.Accessibility;
using NormeZo.UIComponents.Views.ContentViews;

using prinevio.Sources.Utils.Accessibility;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Components;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Number.Components {
    
    public partial class AttributeNumberViewCell : AttributeViewCell {

        #region Properties
        
        /// <summary>
        /// Guards Dispose so the listeners are removed at most once.
        /// </summary>
        private bool _disposed = false;
        /// <summary>
        /// Hard cast: a binding context of another non-null type throws InvalidCastException, so
        /// the helpers below assume the view model is bound.
        /// </summary>
        private AttributeNumberCellViewModel _vm {
            get {
                return (AttributeNumberCellViewModel)BindingContext;
            }
            set {
                BindingContext = value;
            }
        }

        #endregion

        #region Class Cycle

        public AttributeNumberViewCell() : base(true) {
            InitializeComponent();

            ((ClickableContentView)CellContent.Parent).PressedColor = ((ClickableContentView)CellContent.Parent).BackgroundColor;

            // A tap anywhere on the cell routes to TryToFocusEntry.
            ClickedCommand = new ExclusiveCommand(TryToFocusEntry, "default");

        }

        protected override void OnBindingContextChanged() {
            base.OnBindingContextChanged();
            
            AttributeNumberCellViewModel vm = BindingContext as AttributeNumberCellViewModel;
            
            if (vm != null) {
                RefreshDisplay();
                AddListeners();

                // Copied once per binding, so later changes to vm.IsLastItem are not reflected
                // here.
                IsLastItem = vm.IsLastItem;

                NumberEntry.Placeholder = _vm.AddButtonLabel;
                NumberEntry.AccessiblePlaceholder = _vm.AddButtonLabel.FormatAccessible();
            }
        }

        #endregion

        #region Dispose

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) {
            if (!this._disposed) {
                this._disposed = true;
                
                if (disposing) {
                    RemoveListeners();
                }
            }
        }

        #endregion

        #region Custom Methods

        private void TryToFocusEntry() {
            // The entry is shown and the display hidden before Focus, so the editor is on screen
            // when it takes input; the Focused handler then recomputes both.
            NumberEntry.IsVisible = true;
            DisplayView.IsVisible = false;

            NumberEntry.Focus();
        }

        #endregion

        #region Support Methods

        private void RefreshDisplay() {
            UpdateIconLeft();
            UpdateNumberEntry();
            UpdateDisplayView();
        }

        private void UpdateIconLeft() {
            // The icon shows the checked state whenever a value is present.
            IconLeft.Source = _vm.IsValueEmpty ? "dac_my_job_search_check_off" : "dac_my_job_search_check_on_attribute";
        }

        private void UpdateNumberEntry() {
            // Entry is visible when the value is empty or while editing, e.g. empty value gives
            // entry shown and display hidden.
            NumberEntry.IsVisible = _vm.IsValueEmpty || NumberEntry.IsFocused;
        }

        private void UpdateDisplayView() {
            bool oldIsVisible = DisplayView.IsVisible;
            // Exact complement of the entry rule: filled and unfocused gives display shown, filled
            // and focused gives entry shown.
            bool newIsVisible = !_vm.IsValueEmpty && !NumberEntry.IsFocused;
            
            DisplayView.IsVisible = newIsVisible;

            // Accessibility focus moves only on a hidden-to-visible transition, such as leaving
            // the entry after typing a value, not on every refresh.
            if (!oldIsVisible && newIsVisible) {
                AccessibilityUtils.FocusOnElement(DisplayView);
            }
        }

        #endregion

        #region Listener

        private void AddListeners() {
            _vm.PropertyChanged += HandleOnVmPropertyChanged;
            _vm.LeavePageEvent += HandleLeavePage;

            NumberEntry.Focused += HandleOnNumberEntryFocused;
            NumberEntry.Unfocused += HandleOnNumberEntryUnfocused;
        }

        private void RemoveListeners() {
            _vm.PropertyChanged -= HandleOnVmPropertyChanged;
            _vm.LeavePageEvent -= HandleLeavePage;

            NumberEntry.Focused -= HandleOnNumberEntryFocused;
            NumberEntry.Unfocused -= HandleOnNumberEntryUnfocused;
        }

        private void HandleOnVmPropertyChanged(object sender, PropertyChangedEventArgs args) {
            // Only IsValueEmpty changes affect the layout, so other property notifications are
            // ignored.
            if (args.PropertyName == nameof(_vm.IsValueEmpty)) {
                RefreshDisplay();
            }
        }

        private void HandleOnNumberEntryFocused(object sender, FocusEventArgs args) {
            UpdateNumberEntry();
            UpdateDisplayView();

            // Places the cursor after the existing text, or at 0 when Text is null.
            NumberEntry.CursorPosition = NumberEntry.Text?.Length ?? 0;
        }

        private void HandleOnNumberEntryUnfocused(object sender, FocusEventArgs args) {
            UpdateNumberEntry();
            UpdateDisplayView();
        }

        private void HandleLeavePage(object sender, EventArgs args) {
            // Dropping focus on page exit fires the Unfocused handler, which restores the display
            // view.
            NumberEntry.Unfocus();
        }
        
        #endregion
    }
}
