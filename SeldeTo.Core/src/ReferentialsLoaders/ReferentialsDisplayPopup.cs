/*
 * Shows a two-button retry prompt through the dialog manager, with button labels looked up from
 * configurable localization keys.
 */
using System.Threading.Tasks;
using NormeZo.Dialogs;
using NormeZo.Localization;

using Xamarin.Forms;

namespace SeldeTo.Core.ReferentialsLoaders
{
	public class ReferentialsDisplayPopup : IReferentialsDisplayPopup
	{
		/// <summary>
		/// These are resource keys, not display text, and they are read on every call, so changing
		/// one affects all later prompts.
		/// </summary>
		public string RetryKey { get; set; } = "Retry";
		public string CancelKey { get; set; } = "Cancel";

		private readonly IDialogManager _dialogManager;
		private readonly ILocalizationResxProvider _resMgrProvider;

		public ReferentialsDisplayPopup(IDialogManager dialogManager, ILocalizationResxProvider resMgrProvider)
		{
			_dialogManager = dialogManager;
			_resMgrProvider = resMgrProvider;
		}

		public Task<bool> ShowRetryMessage(string title, string message)
		{
			// The message is passed before the title.
			return _dialogManager.ShowMessageAsync(message, title, Retry, Cancel, MessageLength);
		}

		/// <summary>
		/// A missing translation falls back to the key itself, so an unmapped "Retry" key still
		/// shows "Retry".
		/// </summary>
		protected string Retry => _resMgrProvider.GetString(RetryKey) ?? RetryKey;
		protected string Cancel => _resMgrProvider.GetString(CancelKey) ?? CancelKey;

		protected const int MessageLength = 1000;
	}
}
