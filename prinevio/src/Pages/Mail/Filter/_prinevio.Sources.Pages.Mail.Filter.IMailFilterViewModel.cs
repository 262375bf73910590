/*
 * Contract for the mail filter page view model. It has back, clear and save commands and
 * selectable lists of mail states and templates. It also has a start date and an end date, each a
 * ValidableField<DateTime> with its own settable enabled flag and error message.
 */
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Model.Mail.Data;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace prinevio.Sources.Pages.Mail.Filter
{
    public interface IMailFilterViewModel
    {
        ICommand GoBackCommand { get; }
        ICommand ClearFilterCommand { get; }
        ICommand SaveFilterCommand { get; }

        IList<MailStateItem> MailStateItems { get; }
        MailStateItem SelectedMailStateItem { get; set; }

        IList<MailTemplate> TemplatesList { get; }
        MailTemplate SelectedTemplate { get; set; }

        ValidableField<DateTime> StartDate { get; set; }
        bool StartDateEnabled { get; set; }
        string StartDateErrorMessage { get; }

        ValidableField<DateTime> EndDate { get; set; }
        bool EndDateEnabled { get; set; }
        string EndDateErrorMessage { get; }
    }
}
