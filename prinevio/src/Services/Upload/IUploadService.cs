/*
 * Asynchronous upload API for listing, converting, checking conversion status, saving conversions,
 * fetching, listing contexts and archiving documents. Most calls accept an optional
 * CancellationToken, but GetDocument, GetConvertedDocument and Archive take none.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using prinevio.Sources.Model.Upload.Data;
using prinevio.Sources.Services.Upload.Dto;
using SeldeTo.GED;

namespace prinevio.Sources.Services.Upload
{
    public interface IUploadService
    {
        Task<UploadSummaryListDto> DocumentsList(int index, bool isArchived = false, CancellationToken cancellationToken = default);

        Task<UploadConversionDto> ConvertFiles(IList<IUploadableFile> files, CancellationToken cancellationToken = default);

        /// <summary>
        /// ConversionStatus and SaveConversion both take UploadConversionData, while
        /// GetConvertedDocument identifies a conversion by its id string instead.
        /// </summary>
        Task<UploadConversionStatusDto> ConversionStatus(UploadConversionData conversionData, CancellationToken cancellationToken = default);

        Task<bool> SaveConversion(UploadConversionData conversionData, CancellationToken cancellationToken = default);

        Task<UploadDto> GetDocument(string idDocument);

        Task<UploadDto> GetConvertedDocument(string conversionId);

        Task<List<UploadContextDescriptionDto>> ContextList(IEnumerable<string> contextCodes = null, CancellationToken cancellationToken = default);

        Task<bool> Archive(string idDocument);

        Task<bool> HasDocumentWithNewStatus(CancellationToken cancellationToken = default);
    }
}
