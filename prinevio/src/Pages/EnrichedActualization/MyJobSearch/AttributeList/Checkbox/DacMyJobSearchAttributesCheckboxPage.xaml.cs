using System;
using System.Linq;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using NormeZo.DI;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Checkbox
{
    public partial class DacMyJobSearchAttributesCheckboxPage : DacMyJobSearchAttributesPage
    {
        /// <summary>
        /// Resolves the page's view model through the base page, which received it from the
        /// dependency resolver in the constructor.
        /// </summary>
        private DacMyJobSearchAttributesCheckboxViewModel Vm => base.Vm<DacMyJobSearchAttributesCheckboxViewModel>();

        public DacMyJobSearchAttributesCheckboxPage(IJobSearchAnswerDetail answerDetail, bool isUpdateMode, Action<IJobSearchAnswerDetail> saveAttributesAction) : base(DependencyResolver.Current.Resolve<DacMyJobSearchAttributesCheckboxViewModel>())
        {
            // Init runs before InitializeComponent so the XAML bindings find the answer data and
            // labels already set.
            Vm.Init(answerDetail, isUpdateMode, saveAttributesAction);

            InitializeComponent();

            var attributes = answerDetail.Attributes;
            // A null attribute list counts as none preloaded, so the validate plus delete/cancel
            // bar is shown.
            var isAnyAttributePreloaded = attributes?.Any(attribute => attribute.IsPreloaded) ?? false;

            //If the answerDetail contains at least one attribute preloaded, the user is in specific answer case, we only propose to update the answer
            UpdateOnlyButton.IsVisible = isAnyAttributePreloaded;
            // Exactly one of the two button groups is visible at a time.
            UpdateAndDeleteButtons.IsVisible = !isAnyAttributePreloaded;
        }
    }
}
