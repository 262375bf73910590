/*
 * Shows an action-sheet popup that lets the user pick one attachment to upload. The constructor
 * resolves the view model from the dependency resolver, passes it the selection callback and then
 * builds the XAML, with the view model stored as the binding context. When the popup is attached
 * to a parent, focus moves to the title for accessibility. Dispose releases the view model and
 * clears the binding context.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Model.EnrichedActualization.Data;
using NormeZo.DI;
using NormeZo.UIComponents.Utils.Accessibility;
using NormeZo.UIComponents.Views.Popups;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.Confirmation.Attachment.Components.Upload
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DacAttachmentUploadSelectView : AbstractActionSheetPopup, IDisposable
    {
        private bool _disposed;

        public DacAttachmentUploadSelectView(Func<DacAttachmentData, Task> onSelectionCallback)
        {
            Vm = DependencyResolver.Current.Resolve<DacAttachmentUploadSelectViewModel>();
            // Cells are filled here, before InitializeComponent, so the bindings read a populated
            // list when the XAML is built.
            Vm.Initialize(onSelectionCallback);

            InitializeComponent();
        }

        private DacAttachmentUploadSelectViewModel Vm
        {
            // The view model lives only in BindingContext, so setting Vm to null also detaches the
            // bindings.
            get => (DacAttachmentUploadSelectViewModel) BindingContext;
            set => BindingContext = value;
        }

        public override void Dismissed()
        {
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();

            // The focus call is queued on the main thread rather than run inline.
            Device.BeginInvokeOnMainThread(() =>
            {
                AccessibilityUtils.FocusOnElement(TitleLabel);
            });
        }

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls no-ops.
            if (!_disposed)
            {
                if (disposing && Vm != null)
                {
                    Vm.Dispose();
                    Vm = null;
                }

                _disposed = true;
            }
        }

        #endregion
    }
}
