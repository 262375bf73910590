/*
 * Month header data for the mail list. The caller sets IsFirstSection. The label is the month and
 * year with its first letter capitalized, and the spoken label inserts that text into a localized
 * resource string.
 */
using System;
using NormeZo.Utils.Extensions.Strings;
using prinevio.Sources.Utils;

namespace prinevio.Sources.Pages.Mail.List.ListItems
{
    public class MailSectionViewModel : IMailItemViewModel
    {
        private DateTime _month;

        public MailSectionViewModel(DateTime month)
        {
            _month = month;
        }

        public bool IsFirstSection { get; set; }
        public string DisplayLabel => _month.ToString("MMMMM yyyy").CapitalizeFirst();
        public string AccessibleLabel => GetAccessibleLabel();

        /// <summary>
        /// Recomputed on each read from DisplayLabel. There is no change notification, so the month
        /// is fixed after construction.
        /// </summary>
        private string GetAccessibleLabel() => 
            string.Format(Res.AppResources.MailAccessibleSectionDescription, StringUtils.PrefixOfInFrench(DisplayLabel));
    }
}
