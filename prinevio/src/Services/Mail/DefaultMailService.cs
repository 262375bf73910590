/*
 * Fetches mail data from platform HTTP endpoints: a paged mail list, the template list, one mail's
 * PDF bytes and the unread count. Each method takes its URL from the platform configuration, sends
 * a GET with headers from MakeHeaders, and returns the payload either mapped through an assembler
 * or as it came. A non-success response or an HttpFailureException becomes a WebServiceException
 * that carries the HTTP status code. The page size is fixed when the service is built.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Newtonsoft.Json;
using prinevio.Sources.Constants;
using prinevio.Sources.Services.Mail.Assemblers;
using prinevio.Sources.Services.Mail.Dto;
using NormeZo.Utils.Extensions.Collections;
using NormeZo.Net;
using NormeZo.Net.Extensions;
using prinevio.Sources.Services.Platform;
using prinevio.Sources.Model.Mail;
using prinevio.Sources.Model.Mail.Data;
using prinevio.Sources.Model.Mail.Filter;
using prinevio.Sources.Model.Mail.Filter.Enum;
using prinevio.Sources.Exceptions;
using prinevio.Sources.Res;
using NormeZo.Net.Exceptions;

namespace prinevio.Sources.Services.Mail
{
    public class DefaultMailService : IMailService
    {
        readonly IHttpService _httpService;
        readonly IIxsaVexPlatformConfiguration _configService;
        readonly OnHttpError _onHttpError;
        readonly IMailSummaryAssembler _mailAssembler;
        readonly IMailTemplateAssembler _templateAssembler;

        /// <summary>
        /// Sets both the number of mails requested per page and the step between page offsets.
        /// </summary>
        int PageSize { get; }

        public DefaultMailService(IHttpService httpService, IIxsaVexPlatformConfiguration configService, OnHttpError onHttpError, IMailSummaryAssembler mailAssembler, IMailTemplateAssembler templateAssembler, int paginationSize)
        {
            _httpService = httpService;
            _configService = configService;
            _onHttpError = onHttpError;
            _mailAssembler = mailAssembler;
            _templateAssembler = templateAssembler;
            PageSize = paginationSize;
        }

        #region IMailService

        // Keys for requests
        const string INDEX_KEY = "index";
        const string NB_ELEMENTS_KEY = "nbElements";
        const string SORT_META_KEY = "triMeta";
        const string SORT_META_VALUE = "dateEnvoi";
        const string ORDER_KEY = "ordre";
        const string ORDER_VALUE = "desc";
        const string START_DATE_KEY = "dateDebut";
        const string END_DATE_KEY = "dateFin";
        const string MODEL_CODE_KEY = "codeModele";
        const string READ_KEY = "lu";
        /// <summary>
        /// Dates in filters are sent as eight digits: year, then month, then day.
        /// </summary>
        const string DATE_FORMAT = "yyyyMMdd";

        /// <returns>Tuple with value of hasMore property as second element.</returns>
        public async Task<Tuple<IList<MailSummary>, bool>> GetMailsPaginated(MailsFilterData filter, int pageIndex)
        {
            // The offset is pageIndex times PageSize; for example, pageIndex 2 with PageSize 20
            // sends index "40" and nbElements "20". Results are always sorted by send date, newest
            // first.
            var parameters = new Dictionary<string, string>
            {
                {INDEX_KEY, (pageIndex * PageSize).ToString()},
                {NB_ELEMENTS_KEY, PageSize.ToString()},
                {SORT_META_KEY, SORT_META_VALUE},
                {ORDER_KEY, ORDER_VALUE},
            };

            // A null filter adds no filter parameters, so the server applies none.
            if (filter != null)
            {
                parameters.AddAll(GetFilterParams(filter));
            }

            HttpStatusCode statusCode;
            try
            {
                var url = new Uri(_configService.MailListUrl).AddQueryString(parameters).AbsoluteUri;

                var response = await _httpService.Get<MailSummaryListDto>(url,
                        headers: _configService.MakeHeaders(true, "application/json"));

                statusCode = response.StatusCode;

                if (response.IsSuccess)
                {
                    MailSummaryListDto resultDto = response.Data;
                    IList<MailSummary> mailsSummary = _mailAssembler.To(resultDto);
                    // More pages exist only when the next link is present and not empty; a null
                    // Links object counts as the last page. If the response has no Mails, the
                    // tuple holds a null list.
                    bool hasMore = !String.IsNullOrEmpty(resultDto.Links?.Next);

                    return new Tuple<IList<MailSummary>, bool>(mailsSummary, hasMore);
                }
            }
            catch (HttpFailureException e)
            {
                statusCode = e.StatusCode;
            }

            // Reached after a non-success response or a caught HttpFailureException; any other
            // exception passes through unchanged.
            throw new WebServiceException((int)statusCode);
        }

        public async Task<IList<MailTemplate>> GetMailTemplates()
        {
            HttpStatusCode statusCode;
            try
            {
                // The template URL is used as configured, with no query string.
                var response = await _httpService.Get<MailTemplateDto[]>(_configService.MailTemplateListUrl,
                      headers: _configService.MakeHeaders(true, "application/json"));

                statusCode = response.StatusCode;

                if (response.IsSuccess)
                {
                    return _templateAssembler.To(response.Data);
                }
            }
            catch (HttpFailureException e)
            {
                statusCode = e.StatusCode;
            }

            throw new WebServiceException((int)statusCode);
        }

        public async Task<byte[]> GetPdfContent(string mailId)
        {
            // A null or empty id is rejected before any request is made.
            if (String.IsNullOrEmpty(mailId))
            {
                throw new InvalidOperationException("mailId must be set");
            }

            HttpStatusCode statusCode;
            try
            {
                // MailGetUrl is a format string whose {0} is replaced by the mail id, and both PDF
                // and JSON media types are passed to MakeHeaders.
                var response = await _httpService.Get<byte[]>(
                    string.Format(_configService.MailGetUrl, mailId),
                    headers: _configService.MakeHeaders(true, "application/pdf, application/json"));

                if (response.IsSuccess)
                {
                    return response.Data;
                }
                statusCode = response.StatusCode;
            }
            catch (HttpFailureException e)
            {
                statusCode = e.StatusCode;
            }

            throw new WebServiceException((int)statusCode);
        }

        /// <summary>
        /// When reportError is false, the HTTP service gets null as its error callback. The query
        /// always sends lu=false, so only unread mails are counted.
        /// </summary>
        public async Task<MailCountDto> UnreadMailCount(bool reportError)
        {
            var parameters = new Dictionary<string, string>
            {
                {READ_KEY, "false"}
            };

            HttpStatusCode statusCode;
            try
            {
                var errorHandler = reportError ? _onHttpError : null;
                var url = new Uri(_configService.MailCountUrl).AddQueryString(parameters).AbsoluteUri;
                var response = await _httpService.Get<MailCountDto>(url,
                        headers: _configService.MakeHeaders(true, "application/json"),
                        onHttpError: errorHandler);

                if (response.IsSuccess)
                {
                    return response.Data;
                }
                statusCode = response.StatusCode;
            }
            catch (HttpFailureException e)
            {
                statusCode = e.StatusCode;
            }

            throw new WebServiceException((int)statusCode);
        }

        /// <summary>
        /// Builds only the optional filter parameters; the paging and sort keys are added by the
        /// caller.
        /// </summary>
        IDictionary<string, string> GetFilterParams(MailsFilterData filter)
        {
            var filterValues = new Dictionary<string, string>();
            if (filter.StartDateEnabled)
            {
                // Requires StartDate, and below EndDate, to have a value whenever its Enabled flag
                // is set; otherwise .Value throws InvalidOperationException.
                filterValues.Add(START_DATE_KEY, filter.StartDate.Value.ToString(DATE_FORMAT));
            }
            if (filter.EndDateEnabled)
            {
                filterValues.Add(END_DATE_KEY, filter.EndDate.Value.ToString(DATE_FORMAT));
            }
            // The template code is sent only when the filter is not set to all mails.
            if (!filter.IsAllMailsTemplate())
            {
                filterValues.Add(MODEL_CODE_KEY, filter.MailTemplate.Code);
            }
            // Any mail state other than READ or UNREAD adds no lu parameter, so read and unread
            // mails are both returned.
            switch (filter.MailState)
            {
                case MailState.READ:
                    filterValues.Add(READ_KEY, "true");
                    break;
                case MailState.UNREAD:
                    filterValues.Add(READ_KEY, "false");
                    break;
            }
            return filterValues;
        }

        #endregion
    }
}
