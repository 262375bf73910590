/*
 * Shared code-behind for attribute list pages. It initialises the list view model with the answer
 * detail, update mode and save callback, and then builds the XAML. Finally it shows one of two
 * button groups, depending on whether any attribute is preloaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Components;
using prinevio.Sources.Pages.Constants;
using NormeZo.Commons.Components.ZaltevanListView;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZaltevanListView = NormeZo.Commons.Components.ZaltevanListView.ZaltevanListView;
using ListView = Xamarin.Forms.ListView;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.List
{
    public abstract partial class DacMyJobSearchAttributesListPage : DacMyJobSearchAttributesPage
    {
        protected DacMyJobSearchAttributesListPage(IDacMyJobSearchAttributesListViewModel viewModel,
            IJobSearchAnswerDetail answerDetail,
            bool isUpdateMode,
            Action<IJobSearchAnswerDetail> saveAttributeAction) : base(viewModel)
        {
            // The view model receives its data here, before the XAML components are created.
            Vm.Init(answerDetail, isUpdateMode, saveAttributeAction);

            InitializeComponent();
            
            var attributes = answerDetail.Attributes;
            // A null attribute list counts as having no preloaded attributes. With three
            // attributes and one preloaded, only UpdateOnlyButton is shown.
            bool isAnyPreloadedAttribute = attributes != null && attributes.Any(attribute => attribute.IsPreloaded);
            // Exactly one of the two button groups is visible at any time.
            UpdateOnlyButton.IsVisible = isAnyPreloadedAttribute;
            UpdateAndDeleteButtons.IsVisible = !isAnyPreloadedAttribute;
        }

        /// <summary>
        /// Typed view of the view model passed to the base constructor, fetched through the base
        /// class's generic accessor on every read.
        /// </summary>
        private IDacMyJobSearchAttributesListViewModel Vm => base.Vm<IDacMyJobSearchAttributesListViewModel>();
    }
}
