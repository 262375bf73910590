/*
 * Runs the upload wizard's page sequence: it starts the flow, moves between context selection,
 * document list and confirmation, and leaves the flow by cleaning temporary storage and trimming
 * the navigation stack. BeginUploadFlow stores the selection, edit lock and end handler in fields
 * that later steps read, so it needs to run before GoToContextSelection or EndFromConfirmation.
 * Steps that reload model data run inside ExecuteModalAction with a loading message. A cancelled
 * model update is logged and the step carries on, except in GoToList, which rethrows.
 */
using System;
using System.Threading.Tasks;
using SeldeTo.Core.ActionsManager;
using SeldeTo.Core.Model;
using SeldeTo.Core.Services.Navigation;
using prinevio.Sources.Domains.Upload;
using prinevio.Sources.Model.Upload;
using prinevio.Sources.Pages.Upload;
using prinevio.Sources.Services.Storage;
using prinevio.Sources.Model.User;
using prinevio.Sources.Res;
using Serilog;

namespace prinevio.Sources.Services.Upload
{
	public class DefaultUploadFlowManager : IUploadFlowManager
	{
		IPeLoginNavigationService<IPeUser> _navigationService;
		ITempStorageService _tempStorageService;
		IUploadModel _uploadModel;
	    IModalActionsManager _modalActionManager;

        ILogger Logger = Log.ForContext<DefaultUploadFlowManager>();

		/// <summary>
		/// Set only by BeginUploadFlow and null until then; passed to the context selection page
		/// together with _isEditLocked.
		/// </summary>
		UploadDocumentTypeSelection _selection = null;
		bool _isEditLocked = false;

		/// <summary>
		/// Optional handler run at the end of EndFromConfirmation in place of GoBack; when null,
		/// the flow simply goes back.
		/// </summary>
		Func<Task> _endCompletionHandler;

		public DefaultUploadFlowManager (IPeLoginNavigationService<IPeUser> navigationService,
										 IUploadModel uploadModel,
                                         IModalActionsManager modalActionManager, 
										 ITempStorageService tempStorageService)
		{
			_navigationService = navigationService;
			_tempStorageService = tempStorageService;
			_uploadModel = uploadModel;
            _modalActionManager = modalActionManager;
        }

		public async Task BeginUploadFlow (UploadDocumentTypeSelection selection = null, bool isEditLocked = false, Func<Task> endCompletionHandler = null)
		{
		    // The fields are assigned inside the delegate handed to the modal manager, not before
		    // the modal action starts.
		    async Task OperationCompletion()
		    {
		        _selection = selection;
		        _isEditLocked = isEditLocked;
		        _endCompletionHandler = endCompletionHandler;

                // Update contextes list
		        try
		        {
		            await _uploadModel.UpdateContexts();
		            await _navigationService.NavigateTo(nameof(UploadIntroductionPage));
		        }
		        catch (OperationCanceledException)
		        {
		            // The fields stay set, but the introduction page is not opened because
		            // navigation comes after the cancelled update.
		            Logger.Information("DefaultUploadFlowManager->BeginUploadFlow : _uploadModel.UpdateContexts() was cancelled by user");
		        }
            }

            await _modalActionManager.ExecuteModalAction(OperationCompletion, AppResources.Loading);
        }

		public async Task GoToContextSelection ()
		{
			// Hands the page the selection and edit lock stored by BeginUploadFlow, so they are
			// null and false if that method never ran.
			await _navigationService.NavigateTo (nameof(UploadContextSelectionPage), true, _selection, _isEditLocked);
		}

		public async Task GoToList ()
		{
		    async Task OperationCompletion()
		    {
		        // Update document list
		        try
		        {
		            // Clearing first means a failed or cancelled reload leaves an empty list
		            // rather than entries from an earlier load.
		            _uploadModel.ClearList();
		            await _uploadModel.UpdateList();
		            await _navigationService.NavigateTo(nameof(UploadListPage));
		        }
		        catch (OperationCanceledException ex)
		        {
		            Logger.Information("DefaultUploadFlowManager->GoToList : _uploadModel.UpdateList() was cancelled by user");
		            // Rethrowing hands the cancellation to the modal action, so the list page is
		            // not opened.
		            throw ex;
		        }
            }

            await _modalActionManager.ExecuteModalAction(OperationCompletion, AppResources.Loading);
		}

		public async Task EndFromConfirmation ()
		{
		    async Task OperationCompletion()
		    {
		        // Update document list
		        try
		        {
		            _uploadModel.ClearList();
		            await _uploadModel.UpdateList();
		        }
		        catch (OperationCanceledException)
		        {
		            Logger.Information("DefaultUploadFlowManager->EndFromConfirmation : _uploadModel.UpdateList() was cancelled by user");
		        }

		        // Files have been sent
		        _tempStorageService.Clean(null);

                // Temporary files are cleaned even when the list update was cancelled; then pages
                // back to the introduction page are removed, plus one more previous page, before
                // leaving.
                _navigationService.RemovePreviousPagesTo(nameof(UploadIntroductionPage));
                _navigationService.RemovePreviousPage();

		        if (_endCompletionHandler == null)
		        {
		            await _navigationService.GoBack();
		        }
		        else
		        {
		            await _endCompletionHandler();
		        }
		    }

            await _modalActionManager.ExecuteModalAction(OperationCompletion, AppResources.Loading);
        }

		public async Task EndFromIntroduction ()
		{
		    // No stack trimming is needed from the introduction page; one GoBack exits the flow.
		    _tempStorageService.Clean(null);

		    await _navigationService.GoBack();
        }

		public async Task EndFromContextSelection ()
		{
		    _tempStorageService.Clean(null);

		    // Remove call from IntroductionPage
		    _navigationService.RemovePreviousPage();

		    // With the introduction page removed from the stack, this GoBack skips past it.
		    await _navigationService.GoBack();
        }

		public void EndFromSelectionList ()
		{
			_tempStorageService.Clean (null);
			
			// All previous where emptied and we don't want to go back to them, so remove them
			_navigationService.RemovePreviousPage();
			// Two previous pages are removed, but no navigation happens here, so the current page
			// stays on top.
			_navigationService.RemovePreviousPage();
		}
		
		public async Task NewSentFromConfirmation ()
		{
		    async Task OperationCompletion()
		    {
		        // Update document list
		        try
		        {
		            _uploadModel.ClearList();
		            await _uploadModel.UpdateList();

		        }
		        catch (OperationCanceledException)
		        {
		            Logger.Information("DefaultUploadFlowManager->NewSentFromConfirmation : _uploadModel.UpdateList() was cancelled by user");
		        }

		        // Remove pages beside introduction
                _navigationService.RemovePreviousPagesTo(nameof(UploadIntroductionPage));

		        // Remove confirmation page
		        _navigationService.RemovePreviousPage();

		        // A new introduction page is pushed, and the RemovePreviousPage after it drops the
		        // page below it. The stored selection, edit lock and end handler are kept from the
		        // earlier BeginUploadFlow.
		        await _navigationService.NavigateTo(nameof(UploadIntroductionPage));

		        // Remove introduction page
		        _navigationService.RemovePreviousPage();
            }

            await _modalActionManager.ExecuteModalAction(OperationCompletion, AppResources.Loading);
        }
	}
}
