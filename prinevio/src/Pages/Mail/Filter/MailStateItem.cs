/*
 * Wraps a MailState as a selectable item. Its text comes from a shared static table that maps each
 * of the three states to a label from the application resources.
 */
using prinevio.Sources.Model.Mail.Filter.Enum;
using prinevio.Sources.Res;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Pages.Mail.Filter
{
    public class MailStateItem
    {
        private static readonly Mapper<MailState, string> MailStateLabels =
            new Mapper<MailState, string>
        {
            { MailState.ALL , AppResources.MailAllStateLabel},
            { MailState.READ , AppResources.MailReadStateLabel},
            { MailState.UNREAD , AppResources.MailUnreadStateLabel}
        };

        public MailStateItem(MailState state)
        {
            MailState = state;
        }

        public MailState MailState { get; }

        /// <summary>
        /// Looks up the resource label for this item's state in the shared table.
        /// </summary>
        public override string ToString()
        {
            return MailStateLabels.To(MailState);
        }
    }
}
