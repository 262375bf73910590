/*
 * Supplies the support mail recipient as a read-only string property.
 */
namespace prinevio.Sources.Utils
{
    public interface IMailRecipientProvider
    {
        string MailSupportRecipient { get; }
    }
}
