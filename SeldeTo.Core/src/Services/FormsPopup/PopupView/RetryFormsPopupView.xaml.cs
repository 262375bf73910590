/*
 * Code-behind for a retry popup page whose result, set on the base class's TaskCompletionSource,
 * is Retry, Other, or Cancelled from the close button or a dismissal. It mirrors FormsPopupView,
 * except that the primary button resolves Retry instead of Ok, and OkButtonText still sets that
 * button's label. The style and text setters write directly to the named controls that
 * InitializeComponent creates. The cancel option exists only while HasCancelButton holds a close
 * command.
 */
using System.Threading.Tasks;
using SeldeTo.Core.Services.Utils;
using NormeZo.UIComponents.Views.Popups;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NormeZo.Utils.Commands;
using NormeZo.UIComponents.Controls.Buttons;

namespace SeldeTo.Core.Services.FormsPopup.PopupView
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RetryFormsPopupView : AbstractImagePopup, IRetryFormsPopupView
	{
		private const string POPUP_DOMAIN = "PopupDomain";

		public RetryFormsPopupView()
		{
			InitializeComponent();
			BindingContext = this;

			retryButton.Command = new ExclusiveCommand(() => TaskCompletionSource.TrySetResult(RetryFormsPopupResultType.Retry), POPUP_DOMAIN);
			otherActionButton.Command = new ExclusiveCommand(() => TaskCompletionSource.TrySetResult(RetryFormsPopupResultType.Other), POPUP_DOMAIN);
		}

		/// <summary>
		/// A dismissal resolves Cancelled unless a button has already completed the task, in which
		/// case this call has no effect.
		/// </summary>
		public override void Dismissed()
		{
			TaskCompletionSource.TrySetResult(RetryFormsPopupResultType.Cancelled);
		}

		#region IRetryFormsPopupView

		public Style PopupStyle { set => Style = value; }

		public Style PopupButtonStyle
		{
			set
			{
				retryButton.Style = value;
				otherActionButton.Style = value;
			}
		}

		public Style PopupSeparatorStyle
		{
			set
			{
				retrySeparator.Style = value;
				otherActionSeparator.Style = value;
			}
		}

		public string OkButtonText
		{
			get { return retryButton.Text; }
			set { retryButton.Text = value; }
		}

		public string OtherButtonText
		{
			get { return otherActionButton.Text; }
			set
			{
				otherActionButton.Text = value;
				otherActionButton.IsVisible = !string.IsNullOrWhiteSpace(value);
				otherActionSeparator.IsVisible = !string.IsNullOrWhiteSpace(value);
			}
		}

		ImageSource IFormsPopupView.ImageSource
		{
			get { return base.ImageSource; }
			set { base.ImageSource = value; }
		}

		string IFormsPopupView.Title
		{
			get { return base.Title; }
			set { base.Title = value; }
		}

		string IFormsPopupView.Message
		{
			get { return base.Message; }
			set { base.Message = value; }
		}

		public bool HasCancelButton
		{
			// Returns true only while a close command is attached. Setting it to false removes the
			// command, so the close button then has no action to run.
			get => CloseButtonCommand != null;
			set
			{
				if (value)
				{
					CloseButtonCommand = new ExclusiveCommand(() => TaskCompletionSource.TrySetResult(RetryFormsPopupResultType.Cancelled), POPUP_DOMAIN);
				}
				else
				{
					CloseButtonCommand = null;
				}
			}
		}

		#endregion
	}
}
