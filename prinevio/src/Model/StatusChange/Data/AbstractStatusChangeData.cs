/*
 * Holds the display texts, flags and declaration event for one entry of the status-change list.
 * Subclasses assign these in their constructors through the protected setters and supply Summary.
 * Property initializers here run before a subclass constructor body, so IsEnabled starts true and
 * PageTitle starts at the common title until a subclass sets them.
 */
using System;
using prinevio.Sources.Analytics.StatusChange.List.Event;
using prinevio.Sources.Model.StatusChange.Declaration.Events;
using prinevio.Sources.Res;
using prinevio.Sources.Services.StatusChange.Dto;

namespace prinevio.Sources.Model.StatusChange.Data
{
    public abstract class AbstractStatusChangeData : IStatusChangeData
    {
        public string ListItemLabel { get; protected set; }
        public string DeclarationPageKey { get; protected set; }
        public StatusChangeListExitActionType ExitActionType { get; protected set; }
        public bool IsPending { get; protected set; }
        public bool IsEnabled { get; protected set; } = true;
        public bool NeedDocumentUploadable { get; protected set; }
        public int NumberOfStep { get; protected set; }
        public double NbDayAbsenceAlreadyTaken { get; protected set; }
        public string DisabledPopupTitle { get; protected set; }
        public string DisabledPopupMessageWithMoreThanOnePending { get; protected set; }
        public string DisabledPopupMessageWithOnlyOnePending { get; protected set; }
        public string DisabledPopupButton { get; protected set; }
        public string SummaryConfirmationPopupTitle { get; protected set; }
        public string SummaryConfirmationPopupMessage { get; protected set; }
        public string SummaryConfirmationPopupButtonOk { get; protected set; }
        public string SummaryConfirmationPopupButtonCancel { get; protected set; }
        /// <summary>
        /// The event the declaration pages fill in; the concrete entries keep a typed reference to
        /// the same object for building Summary.
        /// </summary>
        public IStatusChangeEvent Declaration { get; protected set; }
        /// <summary>
        /// Lower-cases the label into the common title format. A null ListItemLabel gives null
        /// through ?., and string.Format renders that as empty.
        /// </summary>
        public virtual string ConfirmationPageTextTitle => string.Format(AppResources.StatusChangeConfirmationCommonsPageTextTitle, ListItemLabel?.ToLower());
        public virtual string ConfirmationPageText => AppResources.StatusChangeConfirmationCommonsPageText;
        public virtual string ConfirmationPageIcon => "status_change_confirmation.png";
        public virtual bool IsBackButtonVisible => false;
        /// <summary>
        /// Built per entry from the filled declaration for the summary step.
        /// </summary>
        public abstract StatusChangeSummaryData Summary { get; }

        public virtual string PageTitle { get; protected set; } = AppResources.StatusChangeConfirmationCommonsPageTitle;

        protected AbstractStatusChangeData()
        {
        }
    }
}
