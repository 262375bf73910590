// Stand-in phone classes for the Android overlay managers the shared code resolves from Forms'
// DependencyService: NormeZo.UIComponents.Droid's NativeDynamicViewManager (dynamic views: sheets, tooltips, snackbars of
// NormeZo.UIComponents) and SeldeTo.Core.Droid's NativeSnackbarManager (SeldeTo.Core's snackbar). Each view shows over
// the page on top of the phone's screen; a touch under it is reported as a touch outside.
using System;
using SeldeTo.Core.Services.Messages;
using SeldeTo.Core.Services.Messages.Enum;
using NormeZo.UIComponents.Views.DynamicViews;
using NormeZo.UIComponents.Views.DynamicViews.Internal;
using Xamarin.Forms;

namespace StandIn.Phone
{
	public class NativeDynamicViewManager : INativeDynamicViewManager
	{
		public event EventHandler<TouchOutsideEventArgs> TouchOutsideView = delegate { };

		public ModalOverlaySettings ModalOverlaySettings { get; set; }

		public void Show(IDynamicView dynamicView) =>
			StandInPhone.Current.ShowOverlay(dynamicView.View, "overlay " + dynamicView.View.GetType().Name, dynamicView.IsModal,
				() =>
				{
					TouchOutsideView(this, new TouchOutsideEventArgs(dynamicView, TouchAction.TouchDown));
					TouchOutsideView(this, new TouchOutsideEventArgs(dynamicView, TouchAction.TouchUp));
				});

		public void Dismiss(IDynamicView dynamicView) => StandInPhone.Current.HideOverlay(dynamicView.View);

		public void UpdateLayout(IDynamicView dynamicView)
		{
		}
	}

	public class NativeSnackbarManager : INativeSnackbarManager
	{
		View _shown;

		public event Action TouchOutsideSnackbar = delegate { };

		public void ShowSnackbar(View snackbarView, SnackbarPosition position = SnackbarPosition.TOP) => Device.BeginInvokeOnMainThread(() =>
		{
			if (_shown != null)
				StandInPhone.Current.HideOverlay(_shown);
			_shown = snackbarView;
			StandInPhone.Current.ShowOverlay(snackbarView, "snackbar", false, () => TouchOutsideSnackbar());
		});

		public void DismissSnackbar() => Device.BeginInvokeOnMainThread(() =>
		{
			if (_shown != null)
				StandInPhone.Current.HideOverlay(_shown);
			_shown = null;
		});
	}
}
