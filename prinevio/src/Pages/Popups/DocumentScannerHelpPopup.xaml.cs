/*
 * A help popup that resolves its inherited TaskCompletionSource with true when ValidCommand runs,
 * and with false when the close button is used or the popup is dismissed.
 */
using System.Windows.Input;
using SeldeTo.Core.Localization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NormeZo.UIComponents.Views.Popups;

namespace prinevio.Sources.Pages.Popups
{
	public partial class DocumentScannerHelpPopup : AbstractCustomPopup
	{
		private ICommand _validCommand = null;

		public DocumentScannerHelpPopup()
		{
			InitializeComponent();
            Content.BindingContext = this;
			CustomContent = new DocumentScannerPopupContent();

			CloseButtonCommand = new Command((obj) =>
			{
				TaskCompletionSource.TrySetResult(false);
			});
		}

		public ICommand ValidCommand => _validCommand ?? (_validCommand = new Command((obj) =>
		{
			TaskCompletionSource.TrySetResult(true);
		}));

        /// <summary>
        /// TrySetResult keeps only the first outcome, so a dismissal that follows validation leaves
        /// the result true.
        /// </summary>
        public override void Dismissed()
        {
            TaskCompletionSource.TrySetResult(false);
        }
	}
}
