/*
 * Code-behind for a page that edits an answer made of two text fields. It resolves its view model
 * from the dependency container and configures it before building the XAML controls. When the page
 * item disappears, it takes focus away from both text fields.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NormeZo.Commons.Components;
using NormeZo.DI;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.EnrichedActualization.Behaviors;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Res;
using prinevio.Sources.Services.EnrichedActualization.Popups;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeEdition.DoubleText
{
    public partial class DacMyJobSearchAttributeDoubleTextPage : DacMyJobSearchAttributePage
    {
        /// <summary>
        /// The view model comes from the dependency resolver rather than from the caller, and Init
        /// receives the page configuration before InitializeComponent creates the controls.
        /// </summary>
        public DacMyJobSearchAttributeDoubleTextPage(AttributeEditionPageConfiguration<IDoubleTextAnswerDetailAttribute> pageConfig) : base(DependencyResolver.Current.Resolve<DacMyJobSearchAttributeDoubleTextViewModel>())
        {
            Vm.Init(pageConfig);

            InitializeComponent();
        }

        /// <summary>
        /// Typed shortcut over the base accessor, so the page can reach Init without casting at
        /// each use.
        /// </summary>
        DacMyJobSearchAttributeDoubleTextViewModel Vm => Vm<DacMyJobSearchAttributeDoubleTextViewModel>();

        public override void OnItemDisappearing()
        {
            // The base handling runs first, then TextField1 and TextField2, which are declared in
            // the XAML, lose focus.
            base.OnItemDisappearing();
            TextField1.Unfocus();
            TextField2.Unfocus();
        }
    }
}
