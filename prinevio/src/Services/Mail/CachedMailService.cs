/*
 * Caching decorator over another IMailService. The template list, the unread count and each page
 * of the mail list are stored through the base class's ResolveAsyncCache under string keys, while
 * PDF content is always fetched from the wrapped service. Every cached page is dropped when a
 * MailDidReadMessage arrives, and all three kinds of entry are dropped when the user session ends.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Messaging;
using Newtonsoft.Json;
using NodaTime;
using SeldeTo.Rating.Services;
using prinevio.Configuration;
using prinevio.Sources.Constants;
using prinevio.Sources.Exceptions;
using prinevio.Sources.Extensions;
using prinevio.Sources.Messaging;
using NormeZo.Cache;
using prinevio.Sources.Model.Mail;
using prinevio.Sources.Model.Mail.Data;
using prinevio.Sources.Model.Mail.Filter;
using prinevio.Sources.Services.Mail.Assemblers;
using prinevio.Sources.Services.Mail.Dto;
using prinevio.Sources.Services.Platform;
using NormeZo.Net;
using NormeZo.Net.Exceptions;
using prinevio.Sources.Res;
using NormeZo.Utils.Extensions.Collections;
using NormeZo.Net.Extensions;

namespace prinevio.Sources.Services.Mail
{
    public class CachedMailService : SessionAwareCachedService, IMailService
    {
        const string CACHE_KEY_UNREAD_MAIL_COUNT = "mailService_unreadMailCount";
        const string CACHE_KEY_MAIL_TEMPLATES = "mailService_mailTemplates";
        const string CACHE_KEY_MAILS_PAGE_PREFIX = "mailService_mails_page";
        /// <summary>
        /// Every page key begins with CACHE_KEY_MAILS_PAGE_PREFIX, so one prefix invalidation
        /// clears all page and filter combinations; for example, page 2 becomes
        /// "mailService_mails_page2_filter" followed by the filter text.
        /// </summary>
        const string CACHE_KEY_MAIL_PAGE_PATTERN = "mailService_mails_page{0}_filter{1}";

        readonly IMailService _baseService;

        public CachedMailService(IMailService baseService, ICache cache, IMessenger messenger) : base(cache, messenger)
        {
            _baseService = baseService;
            // Only the cached pages are cleared here, so the next GetMailsPaginated call fetches
            // them again; the templates and the unread count keep their entries.
            messenger.Register<MailDidReadMessage>(this, x =>
            {
                InvalidateKeysWithPrefix(CACHE_KEY_MAILS_PAGE_PREFIX);
            });
        }

        #region SessionAwareCachedService

        public override void OnSessionEnded(UserSessionDidEnd message)
        {
            // Passing an exact key as a prefix also matches that key, so these three calls clear
            // the count, the templates and every page.
            InvalidateKeysWithPrefix(CACHE_KEY_UNREAD_MAIL_COUNT);
            InvalidateKeysWithPrefix(CACHE_KEY_MAIL_TEMPLATES);
            InvalidateKeysWithPrefix(CACHE_KEY_MAILS_PAGE_PREFIX);
        }

        #endregion

        #region IMailService

        /// <returns>Tuple with value of hasMore property as second element.</returns>
        public Task<Tuple<IList<MailSummary>, bool>> GetMailsPaginated(MailsFilterData filter, int pageIndex)
        {
            return ResolveAsyncCache(BuildMailsPageKey(filter, pageIndex),
                () => _baseService.GetMailsPaginated(filter, pageIndex));
        }

        public Task<IList<MailTemplate>> GetMailTemplates()
        {
            return ResolveAsyncCache(
                CACHE_KEY_MAIL_TEMPLATES,
                () => _baseService.GetMailTemplates());
        }

        public Task<byte[]> GetPdfContent(string mailId)
        {
            return _baseService.GetPdfContent(mailId);
        }

        public Task<MailCountDto> UnreadMailCount(bool withUserInteraction)
        {
            // The one-second ttl keeps the count short-lived. The key ignores withUserInteraction,
            // so a stored count is returned whichever flag the caller passes.
            return ResolveAsyncCache(
                CACHE_KEY_UNREAD_MAIL_COUNT,
                () => _baseService.UnreadMailCount(withUserInteraction),
                ttl: Duration.FromSeconds(1));
        }

        #endregion

        #region Private

        string BuildMailsPageKey(MailsFilterData filter, int pageIndex)
        {
            // The filter goes into the key through its string form, so two filters get separate
            // entries only if they format differently; a null filter formats as empty text.
            return string.Format(CACHE_KEY_MAIL_PAGE_PATTERN, pageIndex, filter);
        }

        #endregion
    }
}
