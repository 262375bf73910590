namespace prinevio.Sources.Pages.Mail.List.ListItems
{
    /// <summary>
    /// A row of the mail list: a month section, a mail or the load-more row; the list picks each
    /// row's template from its type (MailOrSectionDataTemplateSelector).
    /// </summary>
    public interface IMailItemViewModel
    {
    }
}
