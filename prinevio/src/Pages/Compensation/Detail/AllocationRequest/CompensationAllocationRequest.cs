/*
 * Keeps an expandable upload section open or shut to match the bound view model's
 * AllocationRequestNeedDocumentUploadable flag. The flag is applied at construction, on each
 * binding context change and on each change notification for that property, all through one
 * method. The class also exposes its allocation request expandable view and title action to
 * callers.
 */
using System;
using System.ComponentModel;
using prinevio.Sources.Pages.Compensation.Detail.Components;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Compensation.Detail.AllocationRequest {
    public partial class CompensationAllocationRequest : StackLayout {
        public CompensationAllocationRequest() {
            InitializeComponent();
            ManageUploadExpandableViewVisibility();
        }

        protected override void OnBindingContextChanged() {
            base.OnBindingContextChanged();
            if (Vm != null) {
                ManageUploadExpandableViewVisibility();
                // Removing before adding leaves one subscription when the same view model is bound
                // again.
                Vm.PropertyChanged -= HandleOnVmPropertyChanged;
                Vm.PropertyChanged += HandleOnVmPropertyChanged;
            }
        }

        private void HandleOnVmPropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (e.PropertyName.Equals(nameof(CompensationAllocationRequestViewModel.AllocationRequestNeedDocumentUploadable))) {
                ManageUploadExpandableViewVisibility();
            }
        }

        private void ManageUploadExpandableViewVisibility() {
            // The expand or collapse is queued onto the main thread, so it runs there whichever
            // thread triggers it.
            Device.BeginInvokeOnMainThread(() => {
                if (Vm != null) {
                    if (Vm.AllocationRequestNeedDocumentUploadable) {
                        UploadExpandableView.Expand();
                    } else {
                        UploadExpandableView.Collapse();
                    }
                } else {
                    UploadExpandableView.Collapse();
                }
            });
        }

        /// <summary>
        /// This is null when the binding context is absent or of another type.
        /// </summary>
        private CompensationAllocationRequestViewModel Vm => BindingContext as CompensationAllocationRequestViewModel;

        public StackLayout ExpandableView => AllocationRequestExpandableView;

        public CompensationTitle ExpandableViewAction => AllocationRequestExpandableViewAction;
    }
}
