/*
 * Mail list manager over IDataManager. It holds the loaded summaries, a filter that can be saved
 * or cleared, and mail templates. It also covers paging, cancellation and PDF retrieval by
 * document id.
 */
using prinevio.Sources.Model.Mail.Data;
using prinevio.Sources.Model.Mail.Filter;
using prinevio.Sources.Services.Mail.Dto;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace prinevio.Sources.Model.Mail
{
    public interface IMailManager : IDataManager
    {
        event EventHandler<PageLoadingEndedEventArgs> NextPageLoadingEnded;

        List<MailSummary> Mails { get; }
        bool HasMoreMail { get; }

        MailsFilterData Filter { get; }
        bool HasActiveFilter { get; }

        IList<MailTemplate> MailTemplates { get; }

        void ResetMails();
        void ClearFilter();

        void SaveFilter(MailsFilterData filter);
        /// <summary>
        /// StartRefresh and LoadNextPage return void, so callers cannot await them. Page completion
        /// is reported through NextPageLoadingEnded.
        /// </summary>
        void StartRefresh();
        void LoadNextPage();

        void CancelPendingOperations();

        Task<byte[]> GetPdfContent(string idDocument);
    }
}
