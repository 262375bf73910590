/*
 * Agent view model with a name, an image, presence and email flags, and a mail phrase.
 */
namespace prinevio.Sources.Pages.Agent
{
    public interface IAgentViewModel
    {
        string FullName { get; }

        string ImageSource { get; }

        bool HasAgent { get; }

        bool HasEmail { get; }

        string MailPhrase { get; }
    }
}
