/*
 * Pairs a mail template code with its display label.
 */
namespace prinevio.Sources.Model.Mail.Data
{
    public class MailTemplate
    {
        public string Label { get; }
        public string Code { get; }

        public MailTemplate(string code, string label)
        {
            Code = code;
            Label = label;
        }
    }
}
