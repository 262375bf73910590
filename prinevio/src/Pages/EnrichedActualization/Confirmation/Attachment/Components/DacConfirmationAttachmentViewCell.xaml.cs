/*
 * Acts as a carousel item whose focus, load, unload, select and unselect hooks do nothing, so its
 * only behaviour is disposal, which detaches the binding context once.
 */
using System;
using NormeZo.Commons;
using NormeZo.Commons.Components;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.Confirmation.Attachment.Components
{
    public partial class DacConfirmationAttachmentViewCell : ContentView, IZaltevanCarouselItem, IDisposable
    {
        private bool _disposed;

        public DacConfirmationAttachmentViewCell()
        {
            InitializeComponent();
        }

        public void ClearFocus()
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The _disposed flag turns every Dispose call after the first into a no-op.
            if (!_disposed)
            {
                // The binding context is cleared only on the explicit Dispose path (disposing is
                // true), and not on a call that passes false.
                if (disposing)
                {
                    BindingContext = null;
                }

                _disposed = true;
            }
        }

        public void OnLoad()
        {
        }

        public void OnUnload()
        {
        }

        public void OnSelect()
        {
        }

        public void OnUnselect()
        {
        }
    }
}
