/*
 * Describes the outcome of a load: the state to move to, the error texts and which error actions
 * to offer. The defaults use the app's standard error texts, allow retry and reporting, and
 * disallow continuing.
 */
using prinevio.Sources.Res;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Component.Loading
{
	public class LoadingViewNextState
	{
		public LoadingViewNextState(LoadingState state)
		{
			State = state;
			ErrorMessageTitle = AppResources.ErrorLoadingViewDefaultTitle;
			ErrorMessageDetail = AppResources.ErrorLoadingViewDefaultSubTitle;
			CanRetryOnError = true;
			CanSendReportError = true;
			CanContinueWhenError = false;
		}
		
		/// <summary>
		/// Fixed at construction, while the texts and flags can be changed afterwards.
		/// </summary>
		public LoadingState State { get; private set; }
		
		public string ErrorMessageTitle { get; set; }

		public string ErrorMessageDetail { get; set; }

		public bool CanRetryOnError { get; set; }

		public bool CanSendReportError { get; set; }
		
		public bool CanContinueWhenError { get; set; }
	}
}
