/*
 * Holds the letter-list filter as form fields whose validators read the enabled switches at
 * validation time, so a disabled end skips its checks. Validate runs the start field before the
 * end field, and the form is valid only when both are valid. LoadDefaultValues resets the
 * switches, sets both dates to today and restores the template and state. CopyFrom takes the same
 * values from another filter, and ToString turns them into text.
 */
using System;
using prinevio.Sources.Model.Extensions;
using prinevio.Sources.Model.Form;
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Model.Mail.Data;
using prinevio.Sources.Model.Mail.Filter.Enum;
using prinevio.Sources.Res;
using NormeZo.Time.NodaTime;

namespace prinevio.Sources.Model.Mail.Filter
{
    /// <summary>
    /// Filter of the letter list: a sent-date range whose ends are each optional, a letter type
    /// and a read state. By default nothing is filtered.
    /// </summary>
    public class MailsFilterData : FormModelBase
    {
        public const bool DEFAULT_START_DATE_ENABLED_VALUE = false;
        public const bool DEFAULT_END_DATE_ENABLED_VALUE = false;
        public const MailState DEFAULT_MAIL_STATE = MailState.ALL;
        /// <summary>
        /// This template is built once with a null code, so IsAllMailsTemplate is true for it, and
        /// every reset filter shares this one object.
        /// </summary>
        public static readonly MailTemplate DEFAULT_MAIL_TEMPLATE = new MailTemplate(null, AppResources.MailFilterTemplateItemAllTemplatesLabel);

        public MailsFilterData()
        {
            StartDate = new ValidableField<DateTime>(f =>
            {
                if (StartDateEnabled)
                {
                    f.ValidateMaxDate(Today, AppResources.MailFilterStartDateMaxErrorMessage);
                }
            });
            EndDate = new ValidableField<DateTime>(f =>
            {
                if (EndDateEnabled)
                {
                    f.ValidateMaxDate(Today, AppResources.MailFilterEndDateMaxErrorMessage);
                    // The min-date check runs only after the max-date check has passed. An end
                    // date later than today therefore reports only the max error, never both.
                    if (f.IsValid && StartDateEnabled)
                    {
                        // StartDate.Value is read even when the start field itself failed
                        // validation, because only the start switch is checked here.
                        f.ValidateMinDate(StartDate.Value, AppResources.MailFilterEndDateMinErrorMessage);
                    }
                }
            });
            // This call comes last because LoadDefaultValues writes into StartDate and EndDate,
            // which must already exist.
            LoadDefaultValues();
        }

        public ValidableField<DateTime> StartDate { get; }

        public ValidableField<DateTime> EndDate { get; }

        public bool StartDateEnabled { get; set; }

        public bool EndDateEnabled { get; set; }

        /// <summary>
        /// A template without code for all letter types: by default the list's first entry.
        /// </summary>
        public MailTemplate MailTemplate { get; set; }

        public MailState MailState { get; set; }

        /// <summary>
        /// The bound is read at each validation and reset, so it moves with the clock, and only its
        /// date part (midnight) is kept.
        /// </summary>
        private static DateTime Today => CurrentClock.Now.Date;

        public bool IsAllMailsTemplate()
        {
            // A null template, a null code and an empty code all count as all letters.
            return string.IsNullOrEmpty(MailTemplate?.Code);
        }

        public bool IsDefaultFilter()
        {
            // The dates are not compared: with both switches off, any stored StartDate and EndDate
            // values still give a default filter.
            return StartDateEnabled == DEFAULT_START_DATE_ENABLED_VALUE
                && EndDateEnabled == DEFAULT_END_DATE_ENABLED_VALUE
                && MailState == DEFAULT_MAIL_STATE
                && IsAllMailsTemplate();
        }

        public void LoadDefaultStartDateValues()
        {
            // Errors are cleared before the date is set, so messages from an earlier validation do
            // not survive a reset.
            StartDate.ClearErrors();
            StartDate.Value = Today;
        }

        public void LoadDefaultEndDateValues()
        {
            EndDate.ClearErrors();
            EndDate.Value = Today;
        }

        public override void LoadDefaultValues()
        {
            base.LoadDefaultValues();
            StartDateEnabled = DEFAULT_START_DATE_ENABLED_VALUE;
            EndDateEnabled = DEFAULT_END_DATE_ENABLED_VALUE;
            LoadDefaultStartDateValues();
            LoadDefaultEndDateValues();
            MailTemplate = DEFAULT_MAIL_TEMPLATE;
            MailState = DEFAULT_MAIL_STATE;
        }

        public override void Validate()
        {
            StartDate.Validate();
            EndDate.Validate();
            // Both fields are validated before IsValid is combined, so each field keeps its own
            // errors even when the other one fails.
            IsValid = StartDate.IsValid && EndDate.IsValid;
        }

        public override void CopyFrom(IFormModel e)
        {
            base.CopyFrom(e);
            // A model of another type copies only what base.CopyFrom copies, and these fields keep
            // their current values.
            if (e is MailsFilterData d)
            {
                StartDateEnabled = d.StartDateEnabled;
                EndDateEnabled = d.EndDateEnabled;
                // Only the values are copied; d's validation errors are not, and nothing is
                // validated here.
                StartDate.Value = d.StartDate.Value;
                EndDate.Value = d.EndDate.Value;
                // MailTemplate is a class, so both filters now share the same MailTemplate object.
                MailTemplate = d.MailTemplate;
                MailState = d.MailState;
            }
        }

        /// <summary>
        /// Holds only what changes the request, so equal filters give the same text.
        /// </summary>
        public override string ToString()
        {
            // Each date is written only when its switch is on, in yyyyMMdd form; a disabled end
            // leaves an empty slot.
            var start = StartDateEnabled ? StartDate.Value.ToString("yyyyMMdd") : string.Empty;
            var end = EndDateEnabled ? EndDate.Value.ToString("yyyyMMdd") : string.Empty;
            // A null code interpolates as empty. With only the start on, all templates and state
            // ALL, the text is [yyyyMMdd,,,ALL], with the start date in that form.
            return $"[{start},{end},{MailTemplate?.Code},{MailState}]";
        }
    }
}
