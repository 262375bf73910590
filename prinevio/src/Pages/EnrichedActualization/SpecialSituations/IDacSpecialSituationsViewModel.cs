/*
 * Declares the view model of the special situations page, which groups situations into three
 * sections: training and internship, sick and birth, and disability and retirement. Each section
 * has both a statement and a section view model. It also exposes the title, expiry date, the
 * declaration, whether an action sheet is open, and close and continue commands. Init prepares the
 * page.
 */
using System;
using System.Windows.Input;
using SeldeTo.Core.Component.Navigation;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Components.SpecialSituationSection;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations
{
    public interface IDacSpecialSituationsViewModel : IPeViewModelBase
    {
        ITrainingAndInternshipStatement TrainingAndInternshipQuestion { get; }
        ISickAndBirthStatement SickAndBirthQuestion { get; }
        IDisabilityAndRetirementStatement DisabilityAndRetirementQuestion { get; }

        ISpecialSituationSectionViewModel TrainingAndInternshipSectionViewModel { get; }
        ISpecialSituationSectionViewModel SickAndBirthSectionViewModel { get; }
        ISpecialSituationSectionViewModel DisabilityAndRetirementSectionViewModel { get; }

        string PageTitle { get; }
        DateTime ExpiryDate { get; }
        IEnrichedActualizationDeclaration Declaration { get; }
        bool IsActionSheetOpened { get; }

        ICommand CloseActionSheetCommand { get; }
        ICommand ContinueCommand { get; }

        void Init();
    }
}
