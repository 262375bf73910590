/*
 * Help view model initialized with an isUserIS flag and the actualization month.
 */
using SeldeTo.Core.Component.Navigation;
using System;
using NormeZo.Forms.Extras.Navigations;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities.Help
{
    public interface IDacMyActivitiesHelpViewModel : IPeViewModelBase, IPePageViewModel
    {
        void Init(bool isUserIS, DateTime actualizationMonth);
    }
}
