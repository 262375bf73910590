/*
 * View model contract for the maintain-registration question. It exposes the statement as
 * Question, a settable Answer, a free-text Reason and the ExpiryDate, and offers YesCommand and
 * NoCommand beside the Answer setter. ContinueCommand moves on, and Init takes no arguments.
 */
using prinevio.Sources.Model.EnrichedActualization.Statements.MaintainRegistration;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using SeldeTo.Core.Component.Navigation;
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace prinevio.Sources.Pages.EnrichedActualization.MaintainRegistration
{
    public interface IDacMaintainRegistrationViewModel : IPeViewModelBase, IPePageViewModel, INotifyPropertyChanged
    {
        string PageTitle { get; }
        DateTime ExpiryDate { get; }
        AnswerState Answer { get; set; }
        IMaintainRegistrationStatement Question { get; }
        string Reason { get; set; }
        string EnrichedActualizationMaintainRegistrationLegalInformationsText { get; }
        string EnrichedActualizationMaintainRegistrationLegalInformationsAccessibleText { get; }
        ICommand YesCommand { get; }
        ICommand NoCommand { get; }
        ICommand ContinueCommand { get; }

        void Init();
    }
}
