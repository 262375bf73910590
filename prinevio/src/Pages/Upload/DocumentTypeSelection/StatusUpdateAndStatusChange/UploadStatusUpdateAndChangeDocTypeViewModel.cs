/*
 * Drives the upload step where the user picks a context, then a situation within it, then a
 * document type within that situation, plus a salary month and an employer when the chosen codes
 * call for them. Init must run first: it copies the edit lock and the five ValidableField objects
 * from the flow's shared conversion data. The view model therefore edits the same field instances
 * that the context data later validates. Each picker list is looked up from the selection above
 * it, and changing a selection resets the fields below it. Navigation, cancelling and help go
 * through the flow state manager, the dialog manager and the page tracker.
 */
using System.Threading.Tasks;
using NormeZo.Dialogs;
using System.Collections.Generic;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using NormeZo.Utils.Commands;
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Upload.Dto;
using System.ComponentModel;
using prinevio.Sources.Model.Upload;
using prinevio.Sources.Pages.Component.Loading;
using NormeZo.CrossDevice;
using prinevio.Sources.Model.Upload.Data;
using System;
using System.Linq;
using NormeZo.CrossDevice.WebView;
using prinevio.Sources.Services.Upload;
using prinevio.Sources.Model.Upload.Constants;
using System.Linq.Expressions;
using prinevio.Sources.Analytics.OpenUrlInApp;

namespace prinevio.Sources.Pages.Upload.DocumentTypeSelection.StatusUpdateAndStatusChange
{
    public class UploadStatusUpdateAndChangeDocTypeViewModel : UploadViewModelBase
    {
        /// <summary>
        /// The commands are built lazily on first get and stored here, so every later get returns
        /// the same instance.
        /// </summary>
        ExclusiveCommand _validateContextCommand;
        ExclusiveCommand _cancelCommand;
        ExclusiveCommand _helpCommand;
        ExclusiveCommand _goToWebsiteCommand;
        /// <summary>
        /// Mirrors the flow context's lock. When true, the situation, document type and other
        /// fields are all reported as not editable.
        /// </summary>
        bool _isEditLocked;

        readonly IDialogManager _dialogManager;
        readonly IUploadModel _uploadModel;
        readonly UploadStatusUpdateAndChangeDocTypePageTracker _tracker;
        readonly OpenUrlTracker _openUrlTracker;
        /// <summary>
        /// Assigned only by Init. MonthItems and ValidateContextCommand dereference it, so they
        /// fail if used before Init has run.
        /// </summary>
        UploadStatusUpdateAndChangeContextData _contextData;

        ValidableField<UploadContextDescriptionDto> _contextCode;
        ValidableField<UploadContextSituationDto> _situationCode;
        ValidableField<UploadContextDocumentTypeDto> _documentTypeCode;
        ValidableField<string> _salaryMonth;
        ValidableField<string> _employer;
        ILoadingViewViewModel _loadingVm;

        public UploadStatusUpdateAndChangeDocTypeViewModel(ISessionManager session,
                                           ILoginNavigationService navigationService,
                                           IUploadModel uploadModel,
                                           IDialogManager dialogManager,
                                           UploadStatusUpdateAndChangeDocTypePageTracker tracker,
                                           IUploadFlowStateManager uploadFlowStateManager,
                                           OpenUrlTracker openUrlTracker
                                           ) : base(session, navigationService, uploadFlowStateManager)
        {
            _uploadModel = uploadModel;
            _dialogManager = dialogManager;
            _tracker = tracker;
			_openUrlTracker = openUrlTracker;
           
        }

        public override string Title
        {
            get
            {
                return AppResources.UploadStatusUpdateAndChangeDocTypeTitle;
            }
        }

        /// <summary>
        /// Tracks the tap before asking the flow manager for the previous step, so the event is
        /// sent whether or not navigation succeeds.
        /// </summary>
        public override async Task GoBack()
        {
            _tracker.GoBackClicked(this);
            await UploadFlowStateManager.GoToPrevious();
        }

        public void Init()
        {
            IsEditLocked = UploadFlowStateManager.Context.IsEditLocked;
            // The as cast yields null if the flow holds another kind of context data, and the next
            // line then throws.
            _contextData = (UploadFlowStateManager.Context.ConversionData.ContextData as UploadStatusUpdateAndChangeContextData);
            // Assigning through the property setters rather than the backing fields subscribes the
            // error-message handlers to each shared field.
            Context = _contextData.Context;
            Situation = _contextData.Situation;
            DocumentType = _contextData.DocumentType;
            SalaryMonth = _contextData.SalaryMonth;
            Employer = _contextData.Employer;
            // The loading view starts in LOADING for every step number, and LoadDataAction then
            // moves it to LOADED.
            LoadingState loadingState = (UploadFlowStateManager.Context.CurrentStep > 1) ? LoadingState.LOADING : LoadingState.LOADING;
            LoadingContext = new LoadingViewViewModel(Session, NavigationService, LoadDataAction, currentLoadingState: loadingState);
        }

        /// <summary>
        /// Loads nothing. Each get returns a new delegate that completes synchronously with a
        /// LOADED state, so the loading view goes straight to the content.
        /// </summary>
        public Func<Task<LoadingViewNextState>> LoadDataAction
        {
            get
            {
                return () =>
                {
                    LoadingViewNextState nextState = new LoadingViewNextState(LoadingState.LOADED);
                    return Task.FromResult(nextState);
                };
            }
        }

        public List<string> MonthItems
        {
            get
            {
                // The month choices come from the shared context data rather than from this view
                // model.
                return _contextData.MonthItems();
            }
        }

        public override void OnChildAppearing()
        {
            _tracker.PageLaunched(this);
        }

        public ExclusiveCommand CancelCommand
        {
            get
            {
                // Ends the whole upload flow instead of going back one step. The tap is tracked
                // before the flow ends.
                return _cancelCommand ?? (_cancelCommand = new ExclusiveCommand(async () =>
                {
                    _tracker.CancelButtonClicked(this);
                    await UploadFlowStateManager.End();
                }
            ));
            }
        }

        public ExclusiveCommand ValidateContextCommand
        {
            get
            {
                return _validateContextCommand ?? (_validateContextCommand = new ExclusiveCommand(async () =>
                {
                    // Validation runs on the shared context data, which holds the same field
                    // instances as this view model. The resulting errors therefore reach the page
                    // through the ErrorMessage handlers below. The tap is tracked and the flow
                    // advances only when IsValid is true, and nothing else happens otherwise.
                    _contextData.Validate();
                    if (_contextData.IsValid)
                    {
                        _tracker.NextButtonClicked(this);
                        await UploadFlowStateManager.GoToNext();
                    }
                }
            ));
            }
        }

        public ExclusiveCommand GoToWebsiteCommand
        {
            get
            {
                // Synchronous body: the tap is recorded with both trackers, then the page opens
                // inside the app with no web view configuration.
                return _goToWebsiteCommand ?? (_goToWebsiteCommand = new ExclusiveCommand(() =>
                {
                    _tracker.WebSiteButtonClciked(this);
                    _openUrlTracker.UrlOpened("Contexte PE Web");

                    CrossDeviceService.WebView.OpenUrlInApp("https://portal.example/candidat/espacepersonnel/", (WebViewConfiguration)null);
                }
            ));
            }
        }

        public IList<UploadContextDescriptionDto> ContextList => _uploadModel.ContextList;

        /// <summary>
        /// Finds the selected context in ContextList with IndexOf and returns that list entry's
        /// situations. It returns null when there is no list, no selection, or no matching element.
        /// </summary>
        public IList<UploadContextSituationDto> SituationList
        {
            get
            {
                if (ContextList == null || ContextValue == null)
                    return null;

                int index = ContextList.IndexOf(ContextValue);
                if (index == -1)
                    return null;

                return ContextList[index].Situations;
            }
        }

        /// <summary>
        /// Same lookup one level down. Because it goes through SituationList, a missing context
        /// also yields no document types.
        /// </summary>
        public IList<UploadContextDocumentTypeDto> DocumentTypeList
        {
            get
            {
                if (SituationList == null || SituationValue == null)
                    return null;

                int index = SituationList.IndexOf(SituationValue);
                if (index == -1)
                    return null;

                return SituationList[index].DocumentsTypes;
            }
        }

        /// <summary>
        /// Editability cascades downward. Situation needs an unlocked page and a context with a
        /// non-blank code. Document type also needs a non-blank situation code, and
        /// IsOtherFieldEditable also needs a non-blank document type code. Example: unlocked,
        /// context code set and situation code blank gives true, false, false.
        /// </summary>
        public bool IsSituationEditable
        {
            get
            {
                if (IsEditLocked == true)
                {
                    return false;
                }
                return !string.IsNullOrWhiteSpace(ContextValue?.Code);
            }
        }

        public bool IsDocumentTypeEditable
        {
            get
            {
                if (IsSituationEditable == false)
                {
                    return false;
                }
                else
                {
                    return !string.IsNullOrWhiteSpace(SituationValue?.Code);
                }
            }
        }

        public bool IsOtherFieldEditable
        {
            get
            {
                if (IsDocumentTypeEditable == false)
                {
                    return false;
                }
                else
                {
                    return !string.IsNullOrWhiteSpace(DocumentTypeValue?.Code);
                }
            }
        }

        /// <summary>
        /// Both flags are computed from the three current codes, any of which may be null when
        /// nothing is selected.
        /// </summary>
        public bool IsDocumentTypeWithMonth => UploadContextCodes.IsDocumentTypeWithMonth(ContextValue?.Code, SituationValue?.Code, DocumentTypeValue?.Code);

        public bool IsDocumentTypeWithEmployer => UploadContextCodes.IsDocumentTypeWithEmployer(ContextValue?.Code, SituationValue?.Code, DocumentTypeValue?.Code);

        public bool IsEditLocked
        {
            get
            {
                return _isEditLocked;
            }
            set
            {
                // Notifies only on an actual change, together with the editability flags that read
                // the lock.
                if (_isEditLocked != value)
                {
                    _isEditLocked = value;
                    RaisePropertyChanged(() => IsEditLocked);
                    RaisePropertyChanged(() => IsSituationEditable);
                    RaisePropertyChanged(() => IsDocumentTypeEditable);
                }
            }
        }

        public ExclusiveCommand HelpCommand
        {
            get
            {
                return _helpCommand ?? (_helpCommand = new ExclusiveCommand(async () =>
                {
                    _tracker.HelpClciked(this);
                    await _dialogManager.ShowMessageAsync(AppResources.UploadContextHelpPopupMessage, AppResources.UploadContextHelpPopupTitle, AppResources.UploadContextHelpPopupOkButton);
                }
            ));
            }
        }

        /// <summary>
        /// The header's right button runs the help popup, shown as a 25 by 25 help icon.
        /// </summary>
        public override ExclusiveCommand RightButtonCommand => HelpCommand;

        public override string RightButtonNormalIconSource => "default_header_help.png";

        public override bool RightButtonIsVisible => true;

        public override double HeaderRightButtonWidth => 25;

        public override double HeaderRightButtonHeight => 25;

        public string UploadStatusUpdateAndChangeDocTypeSubTitleLink => AppResources.UploadStatusUpdateAndChangeDocTypeSubTitleLink;
        public string UploadStatusUpdateAndChangeDocTypeSubTitle => AppResources.UploadStatusUpdateAndChangeDocTypeSubTitle;

        public ValidableField<UploadContextDescriptionDto> Context
        {
            get
            {
                return _contextCode;
            }
            set
            {
                // The handler is moved from the old field to the new one. A replaced field keeps
                // no subscription, and reassigning the same field does not subscribe it twice.
                if (Context != null)
                {
                    Context.PropertyChanged -= HandleContextValidation;
                }

                _contextCode = value;

                if (Context != null)
                {
                    Context.PropertyChanged += HandleContextValidation;
                }

                // Situation errors are cleared because they were produced against the previous
                // context's field.
                Situation?.ClearErrors();

                RaisePropertyChanged(() => Context);
                RaisePropertyChanged(() => ContextErrorMessage);
                RaisePropertyChanged(() => IsDocumentTypeWithMonth);
                RaisePropertyChanged(() => IsDocumentTypeWithEmployer);
            }
        }
        public ValidableField<UploadContextSituationDto> Situation
        {
            get
            {
                return _situationCode;
            }
            set
            {
                if (Situation != null)
                {
                    Situation.PropertyChanged -= HandleSituationValidation;
                }

                _situationCode = value;

                if (Situation != null)
                {
                    Situation.PropertyChanged += HandleSituationValidation;
                }

                RaisePropertyChanged(() => Situation);
                RaisePropertyChanged(() => SituationErrorMessage);
                RaisePropertyChanged(() => IsDocumentTypeWithMonth);
                RaisePropertyChanged(() => IsDocumentTypeWithEmployer);
            }
        }
        public ValidableField<UploadContextDocumentTypeDto> DocumentType
        {
            get
            {
                return _documentTypeCode;
            }
            set
            {
                if (DocumentType != null)
                {
                    DocumentType.PropertyChanged -= HandleDocumentTypeValidation;
                }

                _documentTypeCode = value;

                if (DocumentType != null)
                {
                    DocumentType.PropertyChanged += HandleDocumentTypeValidation;
                }

                // Replacing the document type field also notifies IsOtherFieldEditable, because
                // that flag reads the field's value.
                RaisePropertyChanged(() => DocumentType);
                RaisePropertyChanged(() => DocumentTypeErrorMessage);
                RaisePropertyChanged(() => IsOtherFieldEditable);
                RaisePropertyChanged(() => IsDocumentTypeWithMonth);
                RaisePropertyChanged(() => IsDocumentTypeWithEmployer);
            }
        }

        public ValidableField<string> SalaryMonth
        {
            get
            {
                return _salaryMonth;
            }
            set
            {
                if (SalaryMonth != null)
                {
                    SalaryMonth.PropertyChanged -= HandleSalaryMonthValidation;
                }

                _salaryMonth = value;

                if (SalaryMonth != null)
                {
                    SalaryMonth.PropertyChanged += HandleSalaryMonthValidation;
                }

                RaisePropertyChanged(() => SalaryMonth);
                RaisePropertyChanged(() => SalaryMonthErrorMessage);
            }
        }

        public ValidableField<string> Employer
        {
            get
            {
                return _employer;
            }
            set
            {
                if (Employer != null)
                {
                    Employer.PropertyChanged -= HandleEmployerValidation;
                }

                _employer = value;

                if (Employer != null)
                {
                    Employer.PropertyChanged += HandleEmployerValidation;
                }

                RaisePropertyChanged(() => Employer);
                RaisePropertyChanged(() => EmployerErrorMessage);
            }
        }

        public UploadContextDescriptionDto ContextValue
        {
            get
            {
                // Throws if Context is null, so this getter and the setter below require Init to
                // have set the fields.
                return Context.Value;
            }
            set
            {
                // On a real change, the selection below is reset. Because SituationList is read
                // after Context.Value is updated, it reflects the new context. A list with exactly
                // one situation selects it automatically; otherwise the situation becomes null.
                // That assignment cascades in turn to the document type, then to the month and
                // employer. Example: a context with one situation, which has one document type,
                // selects both automatically and blanks the month and employer.
                if (Context.Value != value)
                {
                    Context.Value = value;

                    if (Situation != null)
                    {
                        Situation.ClearErrors();
                        SituationValue = SituationList != null && SituationList.Count == 1 ? SituationList.First() : null;
                    }

                    RaisePropertyChanged(() => SituationList);
                    RaisePropertyChanged(() => IsSituationEditable);
                    RaisePropertyChanged(() => IsDocumentTypeWithMonth);
                    RaisePropertyChanged(() => IsDocumentTypeWithEmployer);
                    RaisePropertyChanged(() => ContextValue);
                }

            }
        }

        public UploadContextSituationDto SituationValue
        {
            get
            {
                return Situation.Value;
            }
            set
            {
                // Mirrors ContextValue one level down: the document type list is recomputed from
                // the new situation, and its single entry is picked automatically, or the document
                // type is cleared.
                if (Situation.Value != value)
                {
                    Situation.Value = value;

                    if (DocumentType != null)
                    {
                        DocumentType.ClearErrors();
                        DocumentTypeValue = DocumentTypeList != null && DocumentTypeList.Count == 1 ? DocumentTypeList.First() : null;
                    }

                    RaisePropertyChanged(() => DocumentType);
                    RaisePropertyChanged(() => DocumentTypeList);
                    RaisePropertyChanged(() => IsDocumentTypeEditable);
                    RaisePropertyChanged(() => IsOtherFieldEditable);
                    RaisePropertyChanged(() => IsDocumentTypeWithMonth);
                    RaisePropertyChanged(() => IsDocumentTypeWithEmployer);
                    RaisePropertyChanged(() => SituationValue);
                }

            }
        }

        public UploadContextDocumentTypeDto DocumentTypeValue
        {
            get
            {
                return DocumentType.Value;
            }
            set
            {
                // A new document type empties the month and employer, since the
                // IsDocumentTypeWithMonth and IsDocumentTypeWithEmployer flags that require them
                // depend on the type's code.
                if (DocumentType.Value != value)
                {
                    DocumentType.Value = value;

                    if (SalaryMonth != null)
                    {
                        SalaryMonth.ClearErrors();
                        SalaryMonth.Value = string.Empty;
                    }

                    if (Employer != null)
                    {
                        Employer?.ClearErrors();
                        Employer.Value = string.Empty;
                    }

                    RaisePropertyChanged(() => IsDocumentTypeEditable);
                    RaisePropertyChanged(() => IsOtherFieldEditable);
                    RaisePropertyChanged(() => IsDocumentTypeWithMonth);
                    RaisePropertyChanged(() => IsDocumentTypeWithEmployer);
                    RaisePropertyChanged(() => DocumentTypeValue);

                }
            }
        }
        /// <summary>
        /// Forwards only ErrorMessage changes of the context field as a change of
        /// ContextErrorMessage, and ignores every other property change.
        /// </summary>
        public void HandleContextValidation(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ValidableField<UploadContextDescriptionDto>.ErrorMessage))
            {
                RaisePropertyChanged(() => ContextErrorMessage);
            }
        }
        public void HandleSituationValidation(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ValidableField<UploadContextSituationDto>.ErrorMessage))
            {
                RaisePropertyChanged(() => SituationErrorMessage);
            }
        }
        public void HandleDocumentTypeValidation(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ValidableField<UploadContextDocumentTypeDto>.ErrorMessage))
            {
                RaisePropertyChanged(() => DocumentTypeErrorMessage);
            }
        }

        public void HandleSalaryMonthValidation(object sender, PropertyChangedEventArgs e)
        {
            // nameof returns only the member name, so this test matches "ErrorMessage" even though
            // it names a different generic argument.
            if (e.PropertyName == nameof(ValidableField<UploadContextDocumentTypeDto>.ErrorMessage))
            {
                RaisePropertyChanged(() => SalaryMonthErrorMessage);
            }
        }

        public void HandleEmployerValidation(object sender, PropertyChangedEventArgs e)
        {
            // As above, the generic argument inside nameof does not affect the compared string.
            if (e.PropertyName == nameof(ValidableField<UploadContextDocumentTypeDto>.ErrorMessage))
            {
                RaisePropertyChanged(() => EmployerErrorMessage);
            }
        }

        public string ContextErrorMessage
        {
            get
            {
                // Each error getter returns an empty string while its field object is null, for
                // example before Init, instead of dereferencing null.
                if (Context == null)
                {
                    return string.Empty;
                }
                return Context.ErrorMessage;
            }
        }
        public string SituationErrorMessage
        {
            get
            {
                if (Situation == null)
                {
                    return string.Empty;
                }
                return Situation.ErrorMessage;
            }
        }
        public string DocumentTypeErrorMessage
        {
            get
            {
                if (DocumentType == null)
                {
                    return string.Empty;
                }
                return DocumentType.ErrorMessage;
            }
        }

        public string SalaryMonthErrorMessage
        {
            get
            {
                if (SalaryMonth == null)
                {
                    return string.Empty;
                }
                return SalaryMonth.ErrorMessage;
            }
        }

        public string EmployerErrorMessage
        {
            get
            {
                if (Employer == null)
                {
                    return string.Empty;
                }
                return Employer.ErrorMessage;
            }
        }

        public ILoadingViewViewModel LoadingContext
        {
            get
            {
                return _loadingVm;
            }
            set
            {
                // Notifies only on change. Init builds a new loading view model on each call, so
                // calling Init again replaces the loading view model.
                if (_loadingVm != value)
                {
                    _loadingVm = value;
                    RaisePropertyChanged(() => LoadingContext);
                }
            }
        }
    }
}
