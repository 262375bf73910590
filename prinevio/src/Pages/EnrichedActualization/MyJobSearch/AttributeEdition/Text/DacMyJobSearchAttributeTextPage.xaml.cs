/*
 * Drives the text-entry page for a job-search attribute answer. The constructor resolves the view
 * model, initialises it with the page configuration and then builds the XAML. When the page
 * appears it focuses the text field only if the answer is still empty. When it disappears it
 * unfocuses the field.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.EnrichedActualization.Behaviors;
using NormeZo.Commons.Components.Enum;
using NormeZo.DI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeEdition.Text
{
    public partial class DacMyJobSearchAttributeTextPage : DacMyJobSearchAttributePage
    {
        public DacMyJobSearchAttributeTextViewModel Vm => base.Vm<DacMyJobSearchAttributeTextViewModel>();

        public DacMyJobSearchAttributeTextPage(AttributeEditionPageConfiguration<ITextAnswerDetailAttribute> pageConfig) : base(DependencyResolver.Current.Resolve<DacMyJobSearchAttributeTextViewModel>())
        {
            // The view model is given its configuration before InitializeComponent, so the answer
            // already exists when the XAML is built and reads it.
            Vm.Init(pageConfig);

            InitializeComponent();
        }

        public override void OnItemDisappearing()
        {
            base.OnItemDisappearing();

            // Unfocusing here keeps the field from holding focus after the page has left the
            // screen.
            TextField.Unfocus();
        }

        public override void OnItemAppearing()
        {
            base.OnItemAppearing();

            // A null or empty answer counts as a fresh entry and gets focus straight away. A page
            // that already holds text is left unfocused.
            if (string.IsNullOrEmpty(Vm.Answer.Text))
            {
                TextField.Focus();
            }
        }
    }
}
