/*
 * Shared base for the sent and archived upload lists; subclasses only choose IsArchived. It wraps
 * a PaginableModel whose page loader is the two-argument Update. That loader fetches one page of
 * DTOs for a page index and turns it into UploadSummary items with paging links. DataList and
 * HasNext changes on the inner model are raised again on this object. Concurrent Update calls
 * share one running task.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using prinevio.Sources.Model.Paging;
using prinevio.Sources.Model.Upload.Data;
using prinevio.Sources.Services.Upload;
using prinevio.Sources.Services.Upload.Dto;
using prinevio.Sources.Model.Session;

namespace prinevio.Sources.Model.Upload
{
    public abstract class UploadPaginableModelBase : PeModelBase, IPaginableModel<UploadSummary>
    {
        protected readonly ISessionManager Session;
        protected readonly IUploadService UploadService;

        protected readonly IPaginableModel<UploadSummary> PaginableModel;
        /// <summary>
        /// The update in progress, kept so that overlapping Update calls return the same task
        /// instead of starting another load.
        /// </summary>
        private Task _updateTask;

        protected abstract bool IsArchived { get; }

        protected UploadPaginableModelBase(IUploadService uploadService, ISessionManager session)
        {
            Session = session;
            UploadService = uploadService;
            // The two-argument Update is passed as the page loader, so every page request from the
            // inner model goes through the session check and the DTO conversion below.
            PaginableModel = new PaginableModel<UploadSummary>(Update);
            PaginableModel.PropertyChanged += HandlePaginableModelProprertyChanged;
        }

        /// <summary>
        /// Needs a valid session and a current user. Otherwise the result is null and the service
        /// is not called.
        /// </summary>
        public async Task<PaginableData<UploadSummary>> Update(int index, CancellationToken cancellationToken)
        {
            if (Session.IsSessionValid() && Session.CurrentUser != null)
            {
                UploadSummaryListDto dto = await UploadService.DocumentsList(index, IsArchived, cancellationToken);
                return ConverteDtoToPaginableDomain(dto, cancellationToken);
            }

            return null;
        }

        #region Data conversion
        /// <summary>
        /// Cancellation is checked once, before any conversion, and raises TaskCanceledException. A
        /// null DTO or a null Documents list gives null instead of an empty page.
        /// </summary>
        public PaginableData<UploadSummary> ConverteDtoToPaginableDomain(UploadSummaryListDto dto, CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                throw new TaskCanceledException();
            }

            if (dto?.Documents != null)
            {
                var documents = new List<UploadSummary>();

                foreach (var summaryDto in dto.Documents)
                {
                    AddSummaryIfnecessary(documents, summaryDto);
                }

                PagingLinks links = GetLinks(dto);

                return new PaginableData<UploadSummary>(documents, links);
            }

            return null;
        }

        /// <summary>
        /// Entries whose SentDate is unset (DateTime.MinValue) are dropped from the page. Only
        /// dated documents become summaries.
        /// </summary>
        void AddSummaryIfnecessary(ICollection<UploadSummary> documents, UploadSummaryDto summaryDto)
        {
            if (summaryDto.SentDate != default(DateTime) && summaryDto.SentDate != DateTime.MinValue)
            {
                var summary = new UploadSummary()
                {
                    DiffusionChannel = ConvertDtoNomenclatureToDomainNomenclature<UploadDiffusionChannel>(summaryDto.DiffusionChannel),
                    DocumentType = ConvertDtoNomenclatureToDomainNomenclature<UploadDocumentType>(summaryDto.DocumentType),
                    HasChangedStatus = summaryDto.HasChangedStatus,
                    IdDocument = summaryDto.IdDocument,
                    IsArchivable = summaryDto.IsArchivable,
                    IsArchived = summaryDto.IsArchived,
                    IsReplaceable = summaryDto.IsReplaceable,
                    IsScanned = summaryDto.IsScanned,
                    IdPiece = summaryDto.IdPiece,
                    AgentUpload = summaryDto.AgentUpload,
                    Name = summaryDto.Name,
                    ReadDate = summaryDto.ReadDate,
                    SentDate = summaryDto.SentDate,
                    Size = summaryDto.Size,
                    Status = ConvertDtoNomenclatureToDomainNomenclature<UploadStatus>(summaryDto.Status),
                    Channel = summaryDto.Channel,
                    IsContextVisible = summaryDto.IsContextVisible
                };

                // These helpers run after the summary exists because they fill in the nomenclature
                // objects created just above.
                AddDocumentType(summary, summaryDto);
                AddRelatedEvent(summary, summaryDto);
                AddStatus(summary, summaryDto);

                documents.Add(summary);
            }
        }

        /// <summary>
        /// Without links in the DTO the page has no PagingLinks, and the result is null rather than
        /// empty links.
        /// </summary>
        static PagingLinks GetLinks(UploadSummaryListDto dto)
        {
            if (dto.Links != null)
            {
                return new PagingLinks(dto.Links.Next, dto.Links.Previous);
            }

            return null;
        }

        /// <summary>
        /// Status is non-null only when summaryDto.Status was non-null (see
        /// ConvertDtoNomenclatureToDomainNomenclature), so the DTO status can be read safely inside
        /// this check. AddDocumentType relies on the same rule.
        /// </summary>
        void AddStatus(UploadSummary summary, UploadSummaryDto summaryDto)
        {
            if(summary.Status != null)
            {
                summary.Status.Date = summaryDto.Status.Date;
                summary.Status.RejectionReason = ConvertDtoNomenclatureToDomainNomenclature<UploadRejectionReason>(summaryDto.Status.RejectionReason);
            }
        }

        static void AddRelatedEvent(UploadSummary summary, UploadSummaryDto summaryDto)
        {
            if(summaryDto.RelatedEvent != null)
            {
                summary.RelatedEvent = new UploadRelatedEvent()
                {
                    Id = summaryDto.RelatedEvent.Id,
                    Label = summaryDto.RelatedEvent.Label,
                    Type = summaryDto.RelatedEvent.Type
                };
            }
        }

        void AddDocumentType(UploadSummary summary, UploadSummaryDto summaryDto)
        {
            if (summary.DocumentType != null)
            {
                summary.DocumentType.Context = ConvertDtoNomenclatureToDomainNomenclature<UploadContext>(summaryDto.DocumentType.Context);
                summary.DocumentType.Situation = ConvertDtoNomenclatureToDomainNomenclature<UploadSituation>(summaryDto.DocumentType.Situation);
            }
        }

        /// <summary>
        /// Copies Code and Label into a new instance of the requested nomenclature type; the new()
        /// constraint allows that construction. A null DTO gives null, which is why the helpers
        /// above test for null first.
        /// </summary>
        T ConvertDtoNomenclatureToDomainNomenclature<T>(UploadNomenclatureDto dtoNomenclature) where T : UploadNomenclature, new()
        {
            if (dtoNomenclature != null)
            {
                T domainNomenclature = new T();
                domainNomenclature.Code = dtoNomenclature.Code;
                domainNomenclature.Label = dtoNomenclature.Label;

                return domainNomenclature;
            }

            return null;
        }
        #endregion

        /// <summary>
        /// Maps the inner model's DataList change to this object's DataList. HasNext has the same
        /// name on both objects, so it is forwarded as is. Other property names are ignored.
        /// </summary>
        void HandlePaginableModelProprertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(PaginableModel.DataList)))
            {
                OnPropertyChanged(nameof(DataList));
            }
            else if (e.PropertyName.Equals(nameof(HasNext)))
            {
                OnPropertyChanged(nameof(HasNext));
            }
        }

        public void Clear()
        {
            PaginableModel.Clear();
        }

        public void Cancel()
        {
            PaginableModel.Cancel();
        }

        public Task GetNext()
        {
            return PaginableModel.GetNext();
        }

        /// <summary>
        /// A new load starts only when none has run or the previous one has completed; a faulted or
        /// cancelled task counts as completed. Otherwise the running task is returned.
        /// </summary>
        public Task Update()
        {
            if (_updateTask == null || _updateTask.IsCompleted)
            {
                _updateTask = PaginableModel.Update();
            }

            return _updateTask;
        }

        public IList<UploadSummary> DataList => PaginableModel.DataList;

        public bool HasNext => PaginableModel.HasNext;
    }
}
