/*
 * Grows or shrinks this status strip to follow the view model's status text. The view resolves
 * ConnectedStatusBarViewModel from the DI container as its binding context and listens for
 * StatusLabel changes. A non-empty label expands the strip and an empty one collapses it.
 */
using System;
using System.ComponentModel;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Utils;
using NormeZo.CrossDevice;
using NormeZo.DI;
using NormeZo.Localization;
using NormeZo.Utils.Converters;
using NormeZo.Utils.Formaters;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Home.ConnectedStatus
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ConnectedStatusBar : ContentView
	{
		private const uint EXPAND_COLLAPSE_ANIMATION_DURATION = 300;
		private const double REQUESTED_HEIGHT = 35;

		public ConnectedStatusBar()
		{
			InitializeComponent();
			BindingContext = DependencyResolver.Current.Resolve<ConnectedStatusBarViewModel>();
			// Subscribing first catches later label changes, and the direct call applies the label
			// the view model's constructor already computed.
			Vm.PropertyChanged += HandleOnVmPropertyChanged;
			UpdateStatusBarVisibility(Vm.StatusLabel);
		}

		public ConnectedStatusBarViewModel Vm => (ConnectedStatusBarViewModel)BindingContext;

		private void HandleOnVmPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName.Equals(nameof(Vm.StatusLabel)))
			{
				// The label is read here, not inside the lambda, so the queued update uses the
				// value current when the change was raised.
				string statusLabel = Vm.StatusLabel;
				Device.BeginInvokeOnMainThread(() => UpdateStatusBarVisibility(statusLabel));
			}
		}

		private void UpdateStatusBarVisibility(string statusLabel)
		{
			// Any non-empty label requests the fixed 35-unit height; null or empty asks the helper
			// to collapse the strip.
			var shouldRequestHeight = !string.IsNullOrEmpty(statusLabel);
			PageUtils.AnimateExpandCollapseForVisibility(this, REQUESTED_HEIGHT, shouldRequestHeight, EXPAND_COLLAPSE_ANIMATION_DURATION);
		}
	}
}
