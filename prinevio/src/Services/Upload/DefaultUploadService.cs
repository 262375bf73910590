/*
 * Calls an upload back end over HTTP to list documents, send files for conversion, check and save
 * a conversion, download original or converted documents as bytes, list upload contexts, check for
 * documents with a changed status, and archive documents. All URLs and headers come from the
 * platform configuration. Each method returns the payload (or true) on a success result. Otherwise
 * it takes the status code from the failed result or from a caught HttpFailureException and logs
 * it. It then either throws a WebServiceException (DocumentsList, ContextList) or returns null or
 * false. Other exceptions are not caught and reach the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using prinevio.Sources.Exceptions;
using prinevio.Sources.Extensions;
using prinevio.Sources.Model.Upload.Data;
using prinevio.Sources.Services.Platform;
using prinevio.Sources.Services.Upload.Dto;
using SeldeTo.GED;
using NormeZo.LoggerFacade;
using NormeZo.Net;
using NormeZo.Net.Contents;
using NormeZo.Net.Exceptions;
using NormeZo.Net.Extensions;

namespace prinevio.Sources.Services.Upload
{
    public class DefaultUploadService : IUploadService
    {
        private readonly ILogger Logger = Log.ForContext<DefaultUploadService>();

        /// <summary>
        /// Used for every call except ConvertFiles, which posts through _uploadFileshttpService
        /// instead.
        /// </summary>
        private readonly IHttpService _httpService;
        private readonly IHttpService _uploadFileshttpService;
        /// <summary>
        /// Error callback passed to most requests; DocumentsList, ContextList and
        /// HasDocumentWithNewStatus call without it.
        /// </summary>
        private readonly OnHttpError _defaultOnHttpError;
        private readonly IIxsaVexPlatformConfiguration _platformConfigurationService;

        /// <summary>
        /// Query-string keys and fixed values sent by DocumentsList; PUBLIC_KEY is also used by
        /// HasDocumentWithNewStatus.
        /// </summary>
        private const string INDEX_KEY = "index";
        private const string NB_ELEMENTS_KEY = "nbElements";
        /// <summary>
        /// Page size is fixed and sent as text, so every DocumentsList call asks for 50 entries
        /// whatever the index.
        /// </summary>
        private const string NB_ELEMENTS_VALUE = "50";
        private const string SORT_META_KEY = "triMeta";
        private const string SORT_META_VALUE = "dateEnvoi";
        private const string ORDER_KEY = "ordre";
        private const string ORDER_VALUE = "desc";
        private const string ARCHIVED_KEY = "archive";
        private const string PUBLIC_KEY = "public";

        public DefaultUploadService(IHttpService httpService, IHttpService uploadFileshttpService, OnHttpError onHttpError, IIxsaVexPlatformConfiguration platformConfigurationService)
        {
            _httpService = httpService;
            _uploadFileshttpService = uploadFileshttpService;
            _defaultOnHttpError = onHttpError;
            _platformConfigurationService = platformConfigurationService;
        }

        /// <summary>
        /// Fetches one page of documents ordered by SORT_META_VALUE descending, limited to archived
        /// or non-archived ones by isArchived, and always with public set to true. The index is
        /// sent as its decimal text, so 3 becomes "3". Failures throw rather than return null.
        /// </summary>
        public virtual async Task<UploadSummaryListDto> DocumentsList(int index, bool isArchived = false, CancellationToken cancellationToken = default(CancellationToken))
        {
            var queryData = new Dictionary<string, string>
            {
                {INDEX_KEY, index.ToString()},
                {NB_ELEMENTS_KEY, NB_ELEMENTS_VALUE},
                {SORT_META_KEY, SORT_META_VALUE},
                {ORDER_KEY, ORDER_VALUE},
                {ARCHIVED_KEY, isArchived? "true":"false"},
                {PUBLIC_KEY, "true"}
            };

            HttpStatusCode statusCode;
            try
            {
                // The list URL is parsed as an absolute Uri before the query is appended, so a
                // relative or malformed UploadListUrl throws a UriFormatException here, which the
                // catch below does not handle.
                var responseData = await _httpService.Get<UploadSummaryListDto>(
                    new Uri(_platformConfigurationService.UploadListUrl).AddQueryString(queryData).AbsoluteUri,
                    _platformConfigurationService.MakeHeaders(true, "application/json"), cancellationToken);

                if (responseData.IsSuccess)
                {
                    return responseData.Data;
                }

                // A non-success result with no exception keeps its status code for the log and the
                // thrown exception.
                statusCode = responseData.StatusCode;
            }
            catch (HttpFailureException exception)
            {
                statusCode = exception.StatusCode;
            }

            Logger.Error("DefaultUploadService->DocumentsList : ERROR code={0}", statusCode);
            // The int cast keeps the numeric HTTP code, so NotFound becomes 404.
            throw new WebServiceException((int) statusCode);
        }

        /// <summary>
        /// Sends all files in one multipart request to the conversion URL. Returns the server's
        /// conversion description, or null after logging when the request fails.
        /// </summary>
        public virtual async Task<UploadConversionDto> ConvertFiles(IList<IUploadableFile> files, CancellationToken cancellationToken = default(CancellationToken))
        {
            // A null or empty list is rejected before any file is opened or any request is sent.
            if (files == null || files.Count == 0)
            {
                throw new InvalidOperationException("invalid null files");
            }

            var multipartContent = new MultipartFormDataContent();
            for (var i = 0; i < files.Count; i++)
            {
                var file = files[i];
                // Each stream is read fully into memory and disposed before the next file opens,
                // so the request holds a byte copy of every file.
                using (var stream = await file.OpenAsync())
                {
                    var byteArrayContent = new ByteArrayContent(stream.ToByteArray());
                    // Part names are the 1-based position plus the original extension, so the
                    // third file at a path ending in .jpg is sent as 3.jpg. The original base name
                    // is not sent.
                    var fileName = $"{i + 1}{Path.GetExtension(file.Path)}";
                    // MediaTypeHeaderValue.Parse throws a FormatException for a MIME type it
                    // cannot parse, which aborts the whole upload before anything is sent.
                    byteArrayContent.Headers.ContentType = MediaTypeHeaderValue.Parse(file.MimeType);
                    // Every file goes under the same form field name and is told apart only by its
                    // file name.
                    multipartContent.Add(byteArrayContent, "fichier", fileName);
                }
            }

            multipartContent.Add(new StringContent("true"), "lancerConversion");

            HttpStatusCode statusCode;
            try
            {
                // Posted through the dedicated upload HTTP service rather than _httpService, with
                // the default error callback.
                var responseData = await _uploadFileshttpService.Post<UploadConversionDto>(_platformConfigurationService.UploadConversionUrl, multipartContent, _platformConfigurationService.MakeHeaders(true, "application/json"), cancellationToken, _defaultOnHttpError);

                if (responseData.IsSuccess)
                {
                    return responseData.Data;
                }

                statusCode = responseData.StatusCode;
            }
            catch (HttpFailureException exception)
            {
                statusCode = exception.StatusCode;
            }

            Logger.Error("DefaultUploadService->ConvertFiles : ERROR code={0}", statusCode);
            // Failures come back as null rather than as an exception, unlike DocumentsList.
            return null;
        }

        /// <summary>
        /// Looks up the state of one conversion. The id is put into UploadConversionStatusUrl with
        /// string.Format, so it appears in the URL only where that template has a {0} placeholder.
        /// </summary>
        public virtual async Task<UploadConversionStatusDto> ConversionStatus(UploadConversionData conversionData, CancellationToken cancellationToken = default(CancellationToken))
        {
            // A null object, or an id that is empty or whitespace, is rejected with one shared
            // message.
            if (conversionData == null || string.IsNullOrWhiteSpace(conversionData.Id))
            {
                throw new InvalidOperationException("invalid null conversionId");
            }

            HttpStatusCode statusCode;
            try
            {
                var responseData = await _httpService.Get<UploadConversionStatusDto>(string.Format(_platformConfigurationService.UploadConversionStatusUrl, conversionData.Id),
                    _platformConfigurationService.MakeHeaders(true, "application/json"), cancellationToken, _defaultOnHttpError);

                if (responseData.IsSuccess)
                {
                    return responseData.Data;
                }

                statusCode = responseData.StatusCode;
            }
            catch (HttpFailureException exception)
            {
                statusCode = exception.StatusCode;
            }

            Logger.Error("DefaultUploadService->ConversionStatus : ERROR code={0}", statusCode);
            return null;
        }

        /// <summary>
        /// Posts the body built from conversionData to the save URL for its id. Returns true on any
        /// success status and ignores the response body; returns false after logging on failure.
        /// </summary>
        public virtual async Task<bool> SaveConversion(UploadConversionData conversionData, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (conversionData == null)
            {
                throw new InvalidOperationException("invalid null conversionData");
            }
            // Checked apart from the null check so each case has its own message; a
            // whitespace-only id is rejected too.
            if (string.IsNullOrWhiteSpace(conversionData.Id))
            {
                throw new InvalidOperationException("invalid null conversionData id");
            }

            // The chained content options declare the JSON body as UTF-8, escape non-ASCII
            // characters and leave out null properties.
            var content = new JsonContent(conversionData.BuildSaveConversionQueryDto()).WithCharset("UTF-8")
                .EscapeNonAscii().IgnoreNullValues();

            HttpStatusCode statusCode;
            try
            {
                var responseData = await _httpService.Post<object>(string.Format(_platformConfigurationService.UploadSaveConversionUrl, conversionData.Id), content,
                    _platformConfigurationService.MakeHeaders(true, "application/json"), cancellationToken, _defaultOnHttpError);

                if (responseData.IsSuccess)
                {
                    return true;
                }

                statusCode = responseData.StatusCode;
            }
            catch (HttpFailureException exception)
            {
                statusCode = exception.StatusCode;
            }

            Logger.Error("DefaultUploadService->SaveConversion : ERROR code={0}", statusCode);
            return false;
        }

        /// <summary>
        /// Downloads one document and stores the raw bytes, as received, in UploadDto.PDF,
        /// whichever type the server picked from the pdf-or-json Accept list. No token is accepted,
        /// so the request runs with CancellationToken.None.
        /// </summary>
        public async Task<UploadDto> GetDocument(string idDocument)
        {
            // IsNullOrEmpty lets a whitespace-only id through, whereas ConversionStatus uses
            // IsNullOrWhiteSpace.
            if (string.IsNullOrEmpty(idDocument))
            {
                throw new InvalidOperationException("idDocument must be set");
            }

            HttpStatusCode statusCode;
            try
            {
                var responseData = await _httpService.Get<byte[]>(string.Format(_platformConfigurationService.UploadGetUrl, idDocument), _platformConfigurationService.MakeHeaders(true, "application/pdf, application/json"), default(CancellationToken), _defaultOnHttpError);
                if (responseData.IsSuccess)
                {
                    return new UploadDto
                    {
                        PDF = responseData.Data,
                    };
                }

                statusCode = responseData.StatusCode;
            }
            catch (HttpFailureException exception)
            {
                statusCode = exception.StatusCode;
            }

            Logger.Error("DefaultUploadService->GetDocument : ERROR code={0}", statusCode);
            return null;
        }

        /// <summary>
        /// Same download as GetDocument, but keyed by the conversion id and built from
        /// UploadGetConvertedDocumentUrl.
        /// </summary>
        public async Task<UploadDto> GetConvertedDocument(string conversionId)
        {
            if (string.IsNullOrEmpty(conversionId))
            {
                throw new InvalidOperationException("conversionId must be set");
            }

            HttpStatusCode statusCode;
            try
            {
                var responseData = await _httpService.Get<byte[]>(string.Format(_platformConfigurationService.UploadGetConvertedDocumentUrl, conversionId), _platformConfigurationService.MakeHeaders(true, "application/pdf, application/json"), default(CancellationToken), _defaultOnHttpError);
                if (responseData.IsSuccess)
                {
                    return new UploadDto
                    {
                        PDF = responseData.Data,
                    };
                }

                statusCode = responseData.StatusCode;
            }
            catch (HttpFailureException exception)
            {
                statusCode = exception.StatusCode;
            }

            Logger.Error("DefaultUploadService->GetConvertedDocument : ERROR code={0}", statusCode);
            return null;
        }

        /// <summary>
        /// Fetches all upload contexts. When codes are given, it keeps only the first context
        /// matching each code. Failures throw a WebServiceException.
        /// </summary>
        public virtual async Task<List<UploadContextDescriptionDto>> ContextList(IEnumerable<string> contextCodes = null, CancellationToken cancellationToken =
            default(CancellationToken))
        {
            HttpStatusCode statusCode;
            try
            {
                var responseData = await _httpService.Get<List<UploadContextDescriptionDto>>(_platformConfigurationService.UploadContextsUrl,
                    _platformConfigurationService.MakeHeaders(true, "application/json"), cancellationToken);

                if (responseData.IsSuccess)
                {
                    // contextCodes defaults to null; in that case every context is returned
                    // unfiltered.
                    if (contextCodes == null)
                    {
                        return responseData.Data;
                    }

                    var result = new List<UploadContextDescriptionDto>();
                    // Output order follows contextCodes, not the server list. Codes B, A, B
                    // against contexts A and B give B, A, B: a repeated code adds its match again
                    // and an unknown code adds nothing. An empty contextCodes gives an empty list.
                    foreach (var contextCode in contextCodes)
                    {
                        // The null-conditional skips null entries in the server list; only the
                        // first context with an equal Code is taken.
                        var context = responseData.Data.FirstOrDefault(arg => arg?.Code == contextCode);
                        if (context != null)
                        {
                            result.Add(context);
                        }
                    }

                    return result;
                }

                statusCode = responseData.StatusCode;
            }
            catch (HttpFailureException exception)
            {
                statusCode = exception.StatusCode;
            }

            Logger.Error("DefaultUploadService->ContextList : ERROR code={0}", statusCode);
            throw new WebServiceException((int) statusCode);
        }

        /// <summary>
        /// Asks the count endpoint about public documents with a changed status and reports whether
        /// the count is above zero. Any failure returns false, so callers cannot tell an error from
        /// a count of zero.
        /// </summary>
        public virtual async Task<bool> HasDocumentWithNewStatus(CancellationToken cancellationToken = default(CancellationToken))
        {
            var queryData = new Dictionary<string, string>
            {
                {"aChangeStatut", "true"},
                {PUBLIC_KEY, "true"}
            };

            HttpStatusCode statusCode;
            try
            {
                var responseData = await _httpService.Get<UploadCountDto>(
                    new Uri(_platformConfigurationService.UploadCountUrl).AddQueryString(queryData).AbsoluteUri,
                    _platformConfigurationService.MakeHeaders(true, "application/json"), cancellationToken);

                if (responseData.IsSuccess)
                {
                    // A count of 0 gives false and any positive count gives true.
                    return responseData.Data.Count > 0;
                }

                statusCode = responseData.StatusCode;
            }
            catch (HttpFailureException exception)
            {
                statusCode = exception.StatusCode;
            }

            Logger.Error("DefaultUploadService->HasDocumentWithNewStatus : ERROR code={0}", statusCode);
            return false;
        }

        /// <summary>
        /// Archives a document with a PUT that carries only headers and no body. Returns true on
        /// success, or false after logging on failure.
        /// </summary>
        public virtual async Task<bool> Archive(string idDocument)
        {
            HttpStatusCode statusCode;
            try
            {
                // Unlike GetDocument, idDocument is not checked; a null id is formatted as empty
                // text into UploadArchiveUrl.
                var responseData = await _httpService.Put<object>(string.Format(_platformConfigurationService.UploadArchiveUrl, idDocument), _platformConfigurationService.MakeHeaders(true, "application/json"), default(CancellationToken), _defaultOnHttpError);

                if (responseData.IsSuccess)
                {
                    return true;
                }

                statusCode = responseData.StatusCode;
            }
            catch (HttpFailureException exception)
            {
                statusCode = exception.StatusCode;
            }

            Logger.Error("DefaultUploadService->Archive : ERROR code={0}", statusCode);
            return false;
        }
    }
}
