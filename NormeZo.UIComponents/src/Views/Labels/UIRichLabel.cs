using System;
using NormeZo.CrossDevice;
using NormeZo.UIComponents.Utils;
using Xamarin.Forms;

namespace NormeZo.UIComponents.Views.Labels
{
	/// <summary>
	/// A label with flags for text selection, link auto-detection and opening links inside the app.
	/// It raises events when a selection cancel is requested and when a link is clicked.
	/// </summary>
	public class UIRichLabel : UIBaseLabel
	{
		#region Events 

		public event Action OnCancelSelectionRequested;

		#endregion


		#region Bindable properties 

		public static readonly BindableProperty IsSelectableProperty = BindableProperty.Create (
			propertyName: nameof (IsSelectable),
			returnType: typeof (bool),
			declaringType: typeof (UIRichLabel),
			defaultValue: false,
			defaultBindingMode: BindingMode.OneWay
		);

		public static readonly BindableProperty IsAutoDetectLinkProperty = BindableProperty.Create (
			propertyName: nameof (IsAutoDetectLink),
			returnType: typeof (bool),
			declaringType: typeof (UIRichLabel),
			defaultValue: false,
			defaultBindingMode: BindingMode.OneWay
		);

		public static readonly BindableProperty OpenUrlInAppProperty = BindableProperty.Create (
			propertyName: nameof (OpenUrlInApp),
			returnType: typeof (bool),
			declaringType: typeof (UIRichLabel),
			defaultValue: false,
			defaultBindingMode: BindingMode.OneWay
		);


		public bool IsSelectable {
		 	get { return (bool)GetValue (IsSelectableProperty); }
		 	set { SetValue (IsSelectableProperty, value); }
		 }

		 public bool IsAutoDetectLink {
		 	get { return (bool)GetValue (IsAutoDetectLinkProperty); }
		 	set { SetValue (IsAutoDetectLinkProperty, value); }
		 }

		 public bool OpenUrlInApp {
		 	get { return (bool)GetValue (OpenUrlInAppProperty); }
		 	set { SetValue (OpenUrlInAppProperty, value); }
		 }
		#endregion


		#region Event Callbacks 

		 public void RequestCancelSelection ()
		 {
		 	// The null check is needed because this event has no default subscriber.
		 	OnCancelSelectionRequested?.Invoke ();
		 }

		 /// <summary>
		 /// The initial empty handler keeps the event non-null, so ShouldManageLinkClick can raise
		 /// it without a check.
		 /// </summary>
		 public event Action<string> OnLinkClicked = (a) => { };

		 /// <summary>
		 /// Every subscriber is notified first. The method returns true only when OpenUrlInApp made
		 /// it open the link in the in-app web view; false leaves handling to the caller.
		 /// </summary>
		 public bool ShouldManageLinkClick (string link)
		 {
		 	OnLinkClicked (link);

		 	if (OpenUrlInApp) {
		 		CrossDeviceService.WebView.OpenUrlInApp (link, null);
		 		return true;
		 	}
		 	return false;
		 }

		#endregion
	}
}
