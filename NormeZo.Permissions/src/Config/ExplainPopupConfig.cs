/*
 * Holds the title and message of the explanation popup shown before a permission request; the
 * constructor takes the message first.
 */
namespace NormeZo.Permissions.Config
{
    public class ExplainPopupConfig
    {
        public ExplainPopupConfig(string message, string title)
        {
            Message = message;
            Title = title;
        }

        public string Message { get; }
        public string Title { get; }
    }
}
