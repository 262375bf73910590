/*
 * Tags the AT Internet page for the criteria-entry step of the back-to-work simulation. The
 * constructor stores the facade and registers HandlePageLaunched at once. On launch the page is
 * tagged with one extra level-4 value taken from the view model.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using prinevio.Sources.Pages.Compensation.BackToWorkSimulator.Declaration;
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Compensation.BackToWorkSimulator.Declaration
{
    [ExcludeFromCodeCoverage]
    public class XitiBackToWorkSimulatorDeclarationAnalyticsConfigurer
    {
        private readonly IAtInternetFacade _atInternet;

        internal static readonly string SCREEN = Screens.Name(AtInternetAnalytics.Chapters.SIMULATION, AtInternetAnalytics.SubChapters.REPRISE_ACTIVITE, AtInternetAnalytics.SubSubChapters.SAISIE_CRITERES);

        public XitiBackToWorkSimulatorDeclarationAnalyticsConfigurer(IAtInternetFacade atInternet)
        {
            _atInternet = atInternet;
            Initialize();
        }

        private void Initialize()
        {
            _atInternet.RegisterScreen<IBackToWorkSimulatorDeclarationViewModel>(BackToWorkSimulatorDeclarationPageTracker.PageLaunchedKey, HandlePageLaunched);
        }

        public void HandlePageLaunched(IBackToWorkSimulatorDeclarationViewModel vm)
        {
            // The value is "1" when the user can select a simulation month and "0" otherwise. For
            // example, CanSelectSimulationMonth true gives level4 = ["1"].
            var level4 = new List<string> { vm.CanSelectSimulationMonth ? "1" : "0" };
            _atInternet.TagPage(SCREEN, level4);
        }
    }
}
