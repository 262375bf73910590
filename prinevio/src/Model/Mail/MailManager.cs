using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using prinevio.Sources.Model.Mail.Data;
using prinevio.Sources.Model.Mail.Filter;
using prinevio.Sources.Services.Mail;
using NormeZo.LoggerFacade;
using NormeZo.Time.NodaTime;

namespace prinevio.Sources.Model.Mail
{
    /// <summary>
    /// The letter list, loaded page by page with the current filter. A refresh reloads the first
    /// page, and the letter types the first time, and lasts at least MINIMAL_REFRESH_DURATION_MS so
    /// the loading view does not flash. Results of loads started before a reset are dropped.
    /// </summary>
    public class MailManager : IMailManager
    {
        public const int MINIMAL_REFRESH_DURATION_MS = 1000;

        private static readonly ILogger Logger = Log.ForContext<MailManager>();

        private readonly IMailService _mailService;
        private readonly object _lock = new object();

        // Incremented by every reset or cancel; a load whose generation changed meanwhile is
        // dropped.
        private int _generation;
        private int _nextPageIndex;
        private bool _isLoadingNextPage;

        public event EventHandler RefreshStart;
        public event EventHandler<DataRefreshedEventArgs> RefreshEnd;
        public event EventHandler<PageLoadingEndedEventArgs> NextPageLoadingEnded;

        public MailManager(IMailService mailService)
        {
            _mailService = mailService;
            Filter = new MailsFilterData();
            Mails = new List<MailSummary>();
        }

        public List<MailSummary> Mails { get; private set; }

        public bool HasMoreMail { get; private set; }

        public MailsFilterData Filter { get; private set; }

        public bool HasActiveFilter => !Filter.IsDefaultFilter();

        public IList<MailTemplate> MailTemplates { get; private set; }

        public void ResetMails()
        {
            CancelPendingOperations();
            lock (_lock)
            {
                Mails = new List<MailSummary>();
                HasMoreMail = false;
                _nextPageIndex = 0;
            }
        }

        public void ClearFilter()
        {
            Filter = new MailsFilterData();
        }

        public void SaveFilter(MailsFilterData filter)
        {
            Filter = filter;
        }

        public void StartRefresh()
        {
            Refresh().ContinueWith(t => Logger.Error("MailManager->StartRefresh : {0}", t.Exception), TaskContinuationOptions.OnlyOnFaulted);
        }

        public async Task<bool> Refresh()
        {
            int generation = NewGeneration();
            RefreshStart?.Invoke(this, EventArgs.Empty);

            var minimalDuration = CurrentClock.TimeService.AsyncDelay(MINIMAL_REFRESH_DURATION_MS);
            bool success;
            try
            {
                // Retried while only the choice of all types could be listed.
                if (MailTemplates == null || MailTemplates.Count <= 1)
                {
                    await LoadMailTemplates();
                }
                var page = await _mailService.GetMailsPaginated(Filter, 0);
                await minimalDuration;
                if (generation != _generation)
                {
                    return false;
                }
                lock (_lock)
                {
                    Mails = new List<MailSummary>(page?.Item1 ?? new List<MailSummary>());
                    HasMoreMail = page != null && page.Item2;
                    _nextPageIndex = 1;
                }
                success = true;
            }
            catch (Exception e)
            {
                Logger.Error("MailManager->Refresh : {0}", e.Message, e);
                await minimalDuration;
                if (generation != _generation)
                {
                    return false;
                }
                success = false;
            }

            RefreshEnd?.Invoke(this, new DataRefreshedEventArgs(success));
            return success;
        }

        public async void LoadNextPage()
        {
            int generation;
            int pageIndex;
            int startIndex;
            lock (_lock)
            {
                if (_isLoadingNextPage || !HasMoreMail)
                {
                    return;
                }
                _isLoadingNextPage = true;
                generation = _generation;
                pageIndex = _nextPageIndex;
                startIndex = Mails.Count;
            }

            bool success;
            try
            {
                var page = await _mailService.GetMailsPaginated(Filter, pageIndex);
                if (generation != _generation)
                {
                    return;
                }
                lock (_lock)
                {
                    if (page?.Item1 != null)
                    {
                        Mails.AddRange(page.Item1);
                    }
                    HasMoreMail = page != null && page.Item2;
                    _nextPageIndex = pageIndex + 1;
                }
                success = true;
            }
            catch (Exception e)
            {
                Logger.Error("MailManager->LoadNextPage : {0}", e.Message, e);
                if (generation != _generation)
                {
                    return;
                }
                success = false;
            }
            finally
            {
                lock (_lock)
                {
                    _isLoadingNextPage = false;
                }
            }

            NextPageLoadingEnded?.Invoke(this, new PageLoadingEndedEventArgs(success, startIndex));
        }

        public void CancelPendingOperations()
        {
            NewGeneration();
        }

        public Task<byte[]> GetPdfContent(string idDocument)
        {
            return _mailService.GetPdfContent(idDocument);
        }

        /// <summary>
        /// The list starts with the choice of all types. A failure only leaves that choice, the
        /// letters can still be listed.
        /// </summary>
        private async Task LoadMailTemplates()
        {
            var templates = new List<MailTemplate> { MailsFilterData.DEFAULT_MAIL_TEMPLATE };
            try
            {
                var loaded = await _mailService.GetMailTemplates();
                if (loaded != null)
                {
                    templates.AddRange(loaded);
                }
                MailTemplates = templates;
            }
            catch (Exception e)
            {
                Logger.Warn("MailManager->LoadMailTemplates : {0}", e.Message, e);
                MailTemplates = templates;
            }
        }

        private int NewGeneration()
        {
            lock (_lock)
            {
                return ++_generation;
            }
        }
    }
}
