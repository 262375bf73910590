/*
 * Shows a caller-supplied dictionary of validation errors in a Xamarin.Forms page without a
 * navigation bar. The view model comes from the DI container through the base constructor, and the
 * errors are handed to it once the XAML is loaded. Teardown unbinds the error list's header.
 */
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.StatusUpdate.ValidationError.Component;
using SeldeTo.Core.Component.Navigation.Page;
using SeldeTo.Core.Localization;
using System.Collections.Immutable;
using NormeZo.DI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.StatusUpdate.ValidationError
{
    public partial class StatusUpdateValidationErrorPage : PeContentPage
    {
        public StatusUpdateValidationErrorPage(System.Collections.Generic.Dictionary<string, string> validationErrors)
           : base(DependencyResolver.Current.Resolve<StatusUpdateValidationErrorsViewModel>())
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            this.Vm.ValidationErrors = validationErrors;
            // Clearing the selection after each tap keeps a tapped row from staying highlighted.
            ValidationErrorList.ItemTapped += (sender, e) 
                => ValidationErrorList.SelectedItem = null;
        }

        public override void RemoveListenersOnDispose()
        {
            base.RemoveListenersOnDispose();
            // The header binding and template are dropped after the base cleanup has run.
            ValidationErrorList.RemoveBinding(ListView.HeaderProperty);
            ValidationErrorList.HeaderTemplate = null;
        }

        public StatusUpdateValidationErrorsViewModel Vm => Vm<StatusUpdateValidationErrorsViewModel>();
    }
}
