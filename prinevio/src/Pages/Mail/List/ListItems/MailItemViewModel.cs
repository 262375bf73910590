/*
 * Wraps one mail summary for a list row, giving it the selection command passed in, a separator
 * flag that notifies bindings only on real changes, and a spoken description built from the mail's
 * fields.
 */
using System.Linq;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using prinevio.Sources.Model.Mail;
using prinevio.Sources.Res;

namespace prinevio.Sources.Pages.Mail.List.ListItems
{
    public class MailItemViewModel : ViewModelBase, IMailItemViewModel
    {
        private bool _isSeparatorVisible = true;

        public MailItemViewModel(MailSummary mail, ICommand itemSelectedCommand)
        {
            Mail = mail;
            ItemSelectedCommand = itemSelectedCommand;
        }

        public MailSummary Mail { get; }

        public ICommand ItemSelectedCommand { get; }

        public bool IsSeparatorVisible
        {
            get => _isSeparatorVisible;
            set
            {
                // Equal values are skipped so bindings are not refreshed for nothing.
                if (_isSeparatorVisible != value)
                {
                    _isSeparatorVisible = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Built anew on each read and never announced through RaisePropertyChanged here.
        /// </summary>
        public string AccessibleDescription => GetAccessibleDescription();

        private string GetAccessibleDescription()
        {
            var parts = new[]
            {
                Mail.ModelLabel,
                Mail.SentDate.ToString("dddd dd MMMM"),
                Mail.DiffusionChannelLabel
            };

            if (!Mail.IsRead)
            {
                // The unread label goes first, so an unread mail reads "Unread. Label. Friday 03
                // May. Channel", while a read mail starts with its label.
                parts = new[] { AppResources.MailUnreadLabel }.Concat(parts).ToArray();
            }

            return string.Join(". ", parts);
        }
    }
}
