/*
 * Declares the view model of the job search categories page. It exposes the title, expiry date,
 * the statement being answered, one cell view model per category, the header and button texts, and
 * the help and continue commands. Init sets the page up, and UpdateCategory feeds an answer detail
 * back into the page.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using SeldeTo.Core.Component.Navigation;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyJobSearch;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Categories.Components;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Categories
{
    public interface IDacMyJobSearchCategoriesViewModel : IPeViewModelBase
    {
        string PageTitle { get; }
        DateTime ExpiryDate { get; }
        IMyJobSearchStatement Question { get; }
        List<ICategoryViewModel> CategoryViewModels { get; }
        string HeaderMessage { get; }
        string TextValidationButton { get; }

        ICommand HelpCommand { get; }
        ICommand ContinueCommand { get; }

        void Init();
        void UpdateCategory(IJobSearchAnswerDetail answerDetail);
    }
}
