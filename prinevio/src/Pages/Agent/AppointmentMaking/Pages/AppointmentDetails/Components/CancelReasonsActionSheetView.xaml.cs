/*
 * Shows a popup action sheet of appointment cancel reasons. Its view model is resolved from the
 * container, stored as the binding context and given the reasons and the selection and close
 * callbacks before the XAML loads; once parented, screen-reader focus moves to the title, and
 * disposing clears the binding context.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NormeZo.DI;
using NormeZo.UIComponents.Utils.Accessibility;
using NormeZo.UIComponents.Views.Popups;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using prinevio.Sources.Model.AppointmentMaking.Data;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentDetails.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CancelReasonsActionSheetView : AbstractActionSheetPopup, IDisposable
    {
        private bool _disposed;

        public CancelReasonsActionSheetView(
            ICollection<AppointmentCancelReason> reasons,
            Func<AppointmentCancelReason, Task> onSelectedItemCallback,
            Func<Task> onCloseActionSheetCallback)
        {
            // The view model is set and initialized before InitializeComponent, so bindings built
            // by the XAML start from a ready view model.
            Vm = DependencyResolver.Current.Resolve<CancelReasonsActionSheetViewModel>();
            Vm.Init(reasons, onSelectedItemCallback, onCloseActionSheetCallback);
            InitializeComponent();
        }

        public override void Dismissed()
        {
            // Nothing to do here.
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            // Focus is queued for a later main-thread pass rather than run inside OnParentSet.
            Device.BeginInvokeOnMainThread(() =>
            {
                AccessibilityUtils.FocusOnElement(TitleLabel);
            });
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #region protected methods
        protected virtual void Dispose(bool disposing)
        {
            // This guard turns repeated Dispose calls into no-ops.
            if (!_disposed)
            {
                if (disposing)
                {
                    if (Vm != null) Vm = null;
                }

                _disposed = true;
            }
        }
        #endregion
        #region private methods
        /// <summary>
        /// Typed view of BindingContext; the cast throws if another non-null type is bound.
        /// </summary>
        private CancelReasonsActionSheetViewModel Vm
        {
            get => (CancelReasonsActionSheetViewModel)BindingContext;
            set => BindingContext = value;
        }
        #endregion
    }
}
