/*
 * Chooses the upload context and fills the flow's conversion data from any preselected document
 * type. OnEnter first loads context data for a preselected code "1" or "7". It skips its page when
 * that load yields a context code, or when the model lists no document types under code "7", in
 * which case it loads the code "1" context by default. Only otherwise does it show the selection
 * page, with CurrentStep set to 1. Next routes on the context code held in ConversionData. Each
 * Load method builds a fresh UploadConversionData, copying selection values that carry both a code
 * and a label and otherwise looking them up in the model's lists.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.Upload;
using prinevio.Sources.Model.Upload.Data;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Storage;
using prinevio.Sources.Services.Upload.Dto;

namespace prinevio.Sources.Services.Upload.FlowStates
{
    /// <summary>
    /// <see cref="UploadFlowStateBase" /> implementation
    /// </summary>
    public class UploadContextSelectionFlowState : UploadFlowStateBase
    {
        private readonly IUploadModel _model;
        private readonly ISessionManager _session;
        private readonly ITempStorageService _tempStorageService;

        public UploadContextSelectionFlowState(
            ILoginNavigationService navigationService,
            IUploadFlowStateManager manager,
            IUploadModel model,
            ISessionManager session,
            ITempStorageService tempStorageService
        )
            : base(navigationService, manager)
        {
            _model = model;
            _session = session;
            _tempStorageService = tempStorageService;
        }

        /// <inheritdoc />
        public override Task End()
        {
            // Clean cached PJ SRE
            _tempStorageService.Clean();
            return Manager.BackToLauncher();
        }

        /// <inheritdoc />
        public override Task<Type> Next()
        {
            // Code "7" leads to the allocation-request document type state and "1" to the status
            // update one; any other code, or none, throws InvalidOperationException.
            if (HasContextCode)
            {
                if (ContextCode.Equals("7"))
                {
                    return Task.FromResult(typeof(UploadAllocationRequestDocTypeFlowState));
                }
                else if (ContextCode.Equals("1"))
                {
                    return Task.FromResult(typeof(UploadStatusUpdateAndChangeDocTypeFlowState));
                }
            }

            throw new InvalidOperationException($"{nameof(UploadContextSelectionFlowState)}.{nameof(Next)} -> Cannot determinate next state");
        }

        /// <inheritdoc />
        public override async Task OnBack()
        {
            // Undoes the step counted when this page was shown, before the page is popped.
            Manager.Context.CurrentStep--;
            await NavigationService.GoBack("UploadContextSelectionPage", true);
        }

        /// <inheritdoc />
        public override async Task<bool> OnEnter()
        {
            if (!string.IsNullOrWhiteSpace(Manager.Context.DocumentTypeSelection?.Context?.Code))
            {
                // Only codes "1" and "7" build context data here; any other code falls through and
                // leaves ConversionData as it was.
                switch (Manager.Context.DocumentTypeSelection.Context.Code)
                {
                    case "1":
                        LoadStatusUpdateAndChangeContext();
                        break;
                    case "7":
                        LoadAllocationRequestContext();
                        break;
                }
            }

            // HasContextCode reads ConversionData, so a load above that found a context with a
            // code skips the page. For example, a selection with context code "7" skips it and
            // NumberOfStep drops from 6 to 5.
            if (HasContextCode)
            {
                Manager.Context.NumberOfStep--;
                return false;
            }

            // The page is shown only when the model lists document types under code "7"; otherwise
            // the default context is loaded and the step is skipped in the same way.
            if (!HasAllocationRequestContext)
            {
                // Si aucun contexte preselectionné on choisit le contexte 1 car il prend en compte toute les autres demandes possibles.
                // Si jamais il y a un autres contexte, il faudra le rajouter en avant dernier, c'est à dire avant le context nouvelle demande.
                LoadDefaultContext();
                Manager.Context.NumberOfStep--;
                return false;
            }

            // The selection page starts from empty conversion data when nothing was loaded
            // earlier.
            if (Manager.Context.ConversionData == null)
            {
                Manager.Context.ConversionData = new UploadConversionData(null);
            }

            // Assigned rather than incremented, so this page always counts as step 1; the document
            // type state animates only above 1.
            Manager.Context.CurrentStep = 1;
            await NavigationService.NavigateTo("UploadContextSelectionPage", false);

            return true;
        }

        /// <inheritdoc />
        public override Task OnExit()
        {
            return Task.FromResult(0);
        }

        /// <summary>
        /// False for a null list, a missing code "7" entry or null DocumentsTypes, because a null
        /// int? compared with &gt; 0 yields false.
        /// </summary>
        public virtual bool HasAllocationRequestContext => _model.ContextList?.FirstOrDefault(x => x.Code.Equals("7"))?.DocumentsTypes?.Count > 0;

        public virtual bool HasContextCode => !string.IsNullOrWhiteSpace(ContextCode);

        /// <summary>
        /// Null when any link from ConversionData down to the context value is missing, which
        /// HasContextCode treats as no code.
        /// </summary>
        public virtual string ContextCode => Manager.Context.ConversionData?.ContextData?.Context?.Value?.Code;

        /// <summary>
        /// Loads the same data as a preselected code "1".
        /// </summary>
        public virtual void LoadDefaultContext()
        {
            LoadStatusUpdateAndChangeContext();
        }

        public virtual void LoadStatusUpdateAndChangeContext()
        {
            var conversionData = new UploadConversionData(null);

            var statusInfo = _session.CurrentUser?.StatusInfo;
            // The expiry date from the current user's status seeds the context data, falling back
            // to now when the user, status info or date is missing.
            var contextData = new UploadStatusUpdateAndChangeContextData(statusInfo?.ExpiryDate ?? DateTime.Now);

            // A preselected context is used only when both its code and label are set; otherwise
            // the model's code "1" entry is looked up, which may be null.
            if (!string.IsNullOrWhiteSpace(DocumentTypeSelection?.Context?.Code) && !string.IsNullOrWhiteSpace(DocumentTypeSelection?.Context?.Label))
            {
                contextData.Context.Value = DocumentTypeSelection.Context;
            }
            else
            {
                contextData.Context.Value = _model.ContextList?.FirstOrDefault(x => x.Code.Equals("1"));
            }

            // Situation and document type are resolved only when a context was found, because
            // LoadSituation dereferences Context.Value; the document id and salary month are
            // copied regardless.
            if (DocumentTypeSelection != null)
            {
                if (contextData.Context.Value != null)
                {
                    // Situation comes first because LoadDocumentType picks from the chosen
                    // situation's document types.
                    LoadSituation(contextData);

                    LoadDocumentType(contextData);
                }

                conversionData.DocumentId = DocumentTypeSelection.DocumentId;

                if (DocumentTypeSelection.SalaryMonth != null)
                {
                    contextData.SetSalaryMonth(DocumentTypeSelection.SalaryMonth.Value);
                }
            }

            conversionData.ContextData = contextData;

            // The whole ConversionData is replaced, discarding any earlier context data.
            Manager.Context.ConversionData = conversionData;
        }

        private void LoadDocumentType(UploadStatusUpdateAndChangeContextData contextData)
        {
            // A complete selection is taken as is. Otherwise a single document type in the
            // situation is picked automatically, or, when there are several, the one matching the
            // selection's code; with no match the value stays null.
            if (!string.IsNullOrWhiteSpace(DocumentTypeSelection?.DocumentType?.Code) && !string.IsNullOrWhiteSpace(DocumentTypeSelection?.DocumentType?.Label))
            {
                contextData.DocumentType.Value = DocumentTypeSelection.DocumentType;
            }
            else if (contextData.Situation.Value?.DocumentsTypes != null)
            {
                if (contextData.Situation.Value.DocumentsTypes.Count == 1)
                {
                    contextData.DocumentType.Value = contextData.Situation.Value.DocumentsTypes.First();
                }
                else if (!string.IsNullOrWhiteSpace(DocumentTypeSelection.DocumentType?.Code))
                {
                    contextData.DocumentType.Value = contextData.Situation.Value.DocumentsTypes.FirstOrDefault(x => x.Code.Equals(DocumentTypeSelection.DocumentType.Code));
                }
            }
        }

        private void LoadSituation(UploadStatusUpdateAndChangeContextData contextData)
        {
            if (!string.IsNullOrWhiteSpace(DocumentTypeSelection?.Situation?.Code) && !string.IsNullOrWhiteSpace(DocumentTypeSelection?.Situation?.Label))
            {
                contextData.Situation.Value = DocumentTypeSelection.Situation;
            }
            else if (contextData.Context.Value.Situations != null)
            {
                // One situation is taken automatically; with zero or several, the selection's code
                // picks a match, so an empty list or an unmatched code leaves Situation null.
                switch (contextData.Context.Value.Situations.Count)
                {
                    case 1:
                    {
                        contextData.Situation.Value = contextData.Context.Value.Situations.First();
                        break;
                    }
                    default:
                    {
                        if (!string.IsNullOrWhiteSpace(DocumentTypeSelection.Situation?.Code))
                        {
                            contextData.Situation.Value = contextData.Context.Value.Situations.FirstOrDefault(x => x.Code.Equals(DocumentTypeSelection.Situation.Code));
                        }

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Follows LoadStatusUpdateAndChangeContext for code "7", but without situations, salary
        /// month or an automatic single-item pick: a document type given only by code is matched
        /// against the context's own DocumentsTypes.
        /// </summary>
        public virtual void LoadAllocationRequestContext()
        {
            var conversionData = new UploadConversionData(null);

            var contextData = new UploadAllocationRequestContextData();

            if (!string.IsNullOrWhiteSpace(DocumentTypeSelection?.Context?.Code) && !string.IsNullOrWhiteSpace(DocumentTypeSelection?.Context?.Label))
            {
                contextData.Context.Value = DocumentTypeSelection.Context;
            }
            else
            {
                contextData.Context.Value = _model.ContextList?.FirstOrDefault(x => x.Code.Equals("7"));
            }

            if (DocumentTypeSelection != null)
            {
                if (contextData.Context.Value != null)
                {
                    if (!string.IsNullOrWhiteSpace(DocumentTypeSelection?.DocumentType?.Code) && !string.IsNullOrWhiteSpace(DocumentTypeSelection?.DocumentType?.Label))
                    {
                        contextData.DocumentType.Value = DocumentTypeSelection.DocumentType;
                    }
                    else if (!string.IsNullOrWhiteSpace(DocumentTypeSelection.DocumentType?.Code))
                    {
                        contextData.DocumentType.Value = contextData.Context.Value.DocumentsTypes?.FirstOrDefault(x => x.Code.Equals(DocumentTypeSelection.DocumentType.Code));
                    }
                }

                conversionData.DocumentId = DocumentTypeSelection.DocumentId;
            }

            conversionData.ContextData = contextData;

            Manager.Context.ConversionData = conversionData;
        }

        /// <summary>
        /// Reads the selection stored on the shared flow context, which OnEnter and the Load
        /// methods rely on.
        /// </summary>
        public UploadDocumentTypeSelection DocumentTypeSelection => Manager.Context.DocumentTypeSelection;
    }
}
