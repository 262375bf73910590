/*
 * Read-only data for one status change kind. It supplies labels and texts for the list, page,
 * confirmation page, summary popup and disabled popup. It also gives state flags, the step count,
 * the declaration form, absence days already taken and a summary.
 */
using prinevio.Sources.Analytics.StatusChange.List.Event;
using prinevio.Sources.Model.StatusChange.Declaration.Events;

namespace prinevio.Sources.Model.StatusChange.Data
{
    public interface IStatusChangeData
    {
        string ListItemLabel { get; }
        string PageTitle { get;  }
        string DeclarationPageKey { get;  }
        StatusChangeListExitActionType ExitActionType { get;  }
        string ConfirmationPageTextTitle { get;  }
        string ConfirmationPageIcon { get;  }
        string ConfirmationPageText { get;  }

        string SummaryConfirmationPopupTitle { get;  }
        string SummaryConfirmationPopupMessage { get;  }
        string SummaryConfirmationPopupButtonOk { get;  }
        string SummaryConfirmationPopupButtonCancel { get;  }

        bool IsPending { get; }
        bool NeedDocumentUploadable { get; }

        int NumberOfStep { get; }

        IStatusChangeEvent Declaration { get; }

        /// <summary>
        /// A double, so fractional day counts such as 0.5 can be carried.
        /// </summary>
        double NbDayAbsenceAlreadyTaken { get; }
        StatusChangeSummaryData Summary { get; }

        bool IsEnabled { get; }

        bool IsBackButtonVisible { get; }

        string DisabledPopupTitle { get; }
        /// <summary>
        /// Two disabled-popup texts are exposed side by side with no selector here, so the reader
        /// picks one.
        /// </summary>
        string DisabledPopupMessageWithMoreThanOnePending { get; }
        string DisabledPopupMessageWithOnlyOnePending { get; }

        string DisabledPopupButton { get; }
    }
}
