/*
 * Code-behind for a popup page that reports the user's choice as the result of the base class's
 * TaskCompletionSource: Ok, Other, or Cancelled from the close button or a dismissal. Styles,
 * button text, image, title and message are written straight onto the named XAML controls or the
 * base properties, and the constructor creates those controls first. Setting OtherButtonText shows
 * or hides the second button, and HasCancelButton attaches or removes the close command.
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
	public partial class FormsPopupView : AbstractImagePopup, IRetryFormsPopupView
	{
		private const string POPUP_DOMAIN = "PopupDomain";

		public FormsPopupView()
		{
			InitializeComponent();
			// Binds the XAML to the view itself rather than to a separate view model.
			BindingContext = this;

			// TrySetResult keeps only the first outcome, so a later dismissal or a second tap
			// cannot overwrite the button already chosen.
			okButton.Command = new ExclusiveCommand(() => TaskCompletionSource.TrySetResult(FormsPopupResultType.Ok), POPUP_DOMAIN);
			otherActionButton.Command = new ExclusiveCommand(() => TaskCompletionSource.TrySetResult(FormsPopupResultType.Other), POPUP_DOMAIN);
		}

		public override void Dismissed()
		{
			TaskCompletionSource.TrySetResult(FormsPopupResultType.Cancelled);
		}

		#region IFormsPopupView

		public Style PopupStyle { set => Style = value; }

		public Style PopupButtonStyle
		{
			set
			{
				okButton.Style = value;
				otherActionButton.Style = value;
			}
		}

		public Style PopupSeparatorStyle
		{
			set
			{
				okSeparator.Style = value;
				otherActionSeparator.Style = value;
			}
		}

		public string OkButtonText
		{
			get { return okButton.Text; }
			set { okButton.Text = value; }
		}

		public string OtherButtonText
		{
			get { return otherActionButton.Text; }
			set
			{
				otherActionButton.Text = value;
				// Null or whitespace text, such as "  ", hides both the button and its separator.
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
			get => CloseButtonCommand != null;
			set
			{
				if (value)
				{
					CloseButtonCommand = new ExclusiveCommand(() => TaskCompletionSource.TrySetResult(FormsPopupResultType.Cancelled), POPUP_DOMAIN);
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
