/*
 * Shows an action sheet popup for choosing a sub-subject of a given subject. The constructor
 * resolves the view model from the dependency container, hands it the subject and the select and
 * close callbacks, and only then builds the XAML, so the bindings load against a ready context.
 * When the popup gets its parent, screen-reader focus moves to the title label. Dispose clears the
 * binding context once; later calls do nothing.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Model.AppointmentMaking.Data;
using NormeZo.DI;
using NormeZo.UIComponents.Utils.Accessibility;
using NormeZo.UIComponents.Views.Popups;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Subjects.Components
{
    public partial class SelectSubSubjectActionSheetView : AbstractActionSheetPopup, IDisposable
    {
        private bool _disposed;

        public SelectSubSubjectActionSheetView(Subject subject, Func<SubSubject, Task> onSelectSubSubjectCallback, Func<Task> onCloseActionSheetCallback)
        {
            // The Vm setter stores the resolved model as BindingContext, and Init runs before
            // InitializeComponent so the list and commands already exist when the XAML binds.
            Vm = DependencyResolver.Current.Resolve<ISelectSubSubjectActionSheetViewModel>();
            Vm.Init(subject, onSelectSubSubjectCallback, onCloseActionSheetCallback);
            InitializeComponent();
        }

        /// <summary>
        /// Nothing to do on dismissal; cleanup happens in Dispose instead.
        /// </summary>
        public override void Dismissed()
        { }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            // Focus is posted to the main thread rather than run inline, so it happens after the
            // parent change has finished.
            Device.BeginInvokeOnMainThread(() => { AccessibilityUtils.FocusOnElement(TitleLabel); });
        }

        /// <summary>
        /// There is no separate field: Vm reads and writes BindingContext, so setting it to null in
        /// Dispose clears the page's binding context.
        /// </summary>
        private ISelectSubSubjectActionSheetViewModel Vm
        {
            get => (ISelectSubSubjectActionSheetViewModel) BindingContext;
            set => BindingContext = value;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The _disposed flag turns a second Dispose call into a no-op.
            if (!_disposed)
            {
                if (disposing)
                {
                    if (Vm != null)
                    {
                        Vm = null;
                    }
                }

                _disposed = true;
            }
        }
    }
}
