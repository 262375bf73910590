/*
 * Declares the view model of the other actions page. It exposes the title and expiry date, the
 * statement and its accessible text, the user's answer, and a confidence level with its selectable
 * items. Visibility flags decide which sections the page shows, and Yes, No and Continue commands
 * are offered to the view. Init prepares the page.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using SeldeTo.Core.Component.Navigation;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyOtherActions;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Pages.EnrichedActualization.MyOtherActions.Components;

namespace prinevio.Sources.Pages.EnrichedActualization.MyOtherActions
{
    public interface IDacMyOtherActionsViewModel : IPeViewModelBase
    {
        string PageTitle { get; }
        DateTime ExpiryDate { get; }

        /// <summary>
        /// Answer, ConfidenceLevel and HasOtherActions are the settable members, so the view can
        /// write them back.
        /// </summary>
        AnswerState Answer { get; set; }
        IMyOtherActionsStatement Question { get; }
        string AccessibleQuestion { get; }
        IEnumerable<ConfidenceLevelItemViewModel> ConfidenceLevelItems { get; }
        ConfidenceLevel ConfidenceLevel { get; set; }
        string InfoTextLabel { get; }
        /// <summary>
        /// Nullable, so besides true and false it has a third, unset state.
        /// </summary>
        bool? HasOtherActions { get; set; }
        bool IsConfidenceLevelVisible { get; }
        bool IsMyOtherActionsVisible { get; }
        bool IsMoreOneQuestionVisible { get; }

        ICommand YesCommand { get; }
        ICommand NoCommand { get; }
        ICommand ContinueCommand { get; }

        void Init();
    }
}
