/*
 * Updatable mail model exposing the unread-count DTO and a notification that one mail, by id, was
 * read.
 */
using prinevio.Sources.Services.Mail.Dto;
using SeldeTo.Core.Model;

namespace prinevio.Sources.Model.Mail
{
    public interface IMailModel : IUpdatableModel<ModelStatus>
    {
        MailCountDto UnreadMailCount { get; }

        void NotifyMailDidRead(string id);
    }
}
