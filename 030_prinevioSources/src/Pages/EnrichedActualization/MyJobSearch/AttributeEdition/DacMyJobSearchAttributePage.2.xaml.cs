using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Pages.Utils;
using prinevio.Sources.Pages.Utils.Navigation;
using prinevio.Sources.Helpers.Accessibility;
using prinevio.Sources.Helpers.Platform;
using prinevio.Sources.Services.Accessibility;
using NormeZo.DI.Autofac;
using NormeZo.Forms.Extras.Navigations.NavigationService;
using NormeZo.Forms.Extras.Pages;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Collections;
using SeldeTo.Analytics;
using SeldeTo.Core.Component.Config;
using SeldeTo.Core.Component.Navigation;
using prinevio.Sources.Pages.Component.BottomButton;
using prinevio.Sources.Requirements;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeEdition
{
    public interface IDacMyJobSearchAttributePageTracker
    {
        void PageLaunched(IDacMyJobSearchAttributeViewModel vm);
        void CancelClicked(IDacMyJobSearchAttributeViewModel vm);
        void ValidateClicked(IDacMyJobSearchAttributeViewModel vm);
        void DeleteClicked(IDacMyJobSearchAttributeViewModel vm);
        void GoBackClicked(IDacMyJobSearchAttributeViewModel vm);
    }
}
