/*
 * Mail list exits: back, report an issue, read mail details, open the filter.
 */
namespace prinevio.Sources.Analytics.Mail.List.Event
{
    public enum MailListExitActionType
    {
        Back,
        ReportIssue,
        ReadMailDetails,
        OpenFilter
    }
}
