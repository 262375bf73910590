/*
 * A view with no behaviour of its own beyond XAML setup: its IZaltevanCarouselItem focus and
 * lifecycle hooks are empty, and disposing it only detaches its binding context.
 */
using NormeZo.Commons.Components;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.StatusUpdate.Confirmation.Attachment.Components {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StatusUpdateConfirmationAttachmentViewCell : ContentView, IZaltevanCarouselItem, System.IDisposable {
        // ReSharper disable once InconsistentNaming
        private bool _disposed;

        public StatusUpdateConfirmationAttachmentViewCell() {
            InitializeComponent();
        }

        public void ClearFocus() { }
        
        #region IDisposable Support
        public void Dispose() {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) {
            // The flag makes repeated Dispose calls no-ops, so the binding context is cleared at
            // most once.
            if (_disposed) return;
            if (disposing) {
                // Nulling the binding context drops this view's bindings to its data, and only
                // happens on an explicit Dispose call.
                BindingContext = null;
            }
            _disposed = true;
        }
        #endregion
        
        public void OnLoad() { }
        public void OnUnload() { }
        public void OnSelect() { }
        public void OnUnselect() { }
    }
}
