/*
 * Base for the status-change variants. Each subclass sets the protected properties in its
 * constructor, while the shared members supply defaults: a step count of zero, no absence days
 * taken and an enabled state. Each variant must provide its own Summary and may replace the
 * confirmation page texts.
 */
using System;
using prinevio.Sources.Model.StatusChange.Declaration.Events;
using prinevio.Sources.Res;

namespace prinevio.Sources.Model.StatusChange.Data.Impl
{
    public abstract class AbstractStatusChangeData : IStatusChangeData
    {
        public abstract StatusChangeSummaryData Summary { get; }
        /// <summary>
        /// Stays 0 unless a subclass sets it, and the training-departure variant leaves it at 0.
        /// </summary>
        public int NumberOfStep { get; protected set; } = 0;
        public double NbDayAbsenceAlreadyTaken { get; protected set; } = 0;
        public bool IsEnabled { get; protected set; } = true;

        protected AbstractStatusChangeData()
        {

        }


        public string ListItemLabel { get; protected set; }
        public string PageTitle { get; protected set; }
        public string DeclarationPageKey { get; protected set; }
        public bool IsPending { get; protected set; }
        public bool NeedDocumentUploadable { get; protected set; }

        public string DisabledPopupTitle { get; protected set; }
        public string DisabledPopupMessageWithMoreThanOnePending { get; protected set; }
        public string DisabledPopupMessageWithOnlyOnePending { get; protected set; }
        public string DisabledPopupButton { get; protected set; }

        public string SummaryConfirmationPopupTitle { get; protected set; }
        public string SummaryConfirmationPopupMessage { get; protected set; }
        public string SummaryConfirmationPopupButtonOk { get; protected set; }
        public string SummaryConfirmationPopupButtonCancel { get; protected set; }

        public IStatusChangeEvent Declaration { get; protected set; }

        /// <summary>
        /// Inserts the lower-cased list label into the resource format. A null label gives null
        /// through ?., which string.Format renders as empty text, so the title still builds.
        /// </summary>
        public virtual string ConfirmationPageTextTitle { get { return string.Format(AppResources.StatusChangeConfirmationPageTextTitle, ListItemLabel?.ToLower()); } }
        public virtual string ConfirmationPageText { get { return AppResources.StatusChangeConfirmationPageText; } }


    }
}
