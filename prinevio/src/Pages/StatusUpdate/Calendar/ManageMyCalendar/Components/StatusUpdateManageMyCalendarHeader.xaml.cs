/*
 * Keeps the accessibility name of the add-all gesture view in step with the bound view model's
 * all-calendar flags, and hides the tips view when it is tapped. On each binding context change
 * the name is computed once and the view model's property changes are subscribed to. Changes to
 * the pending or checked flag recompute the name.
 */
using Xamarin.Forms;
using NormeZo.Commons.Components;
using SeldeTo.Core.Localization;
using NormeZo.Utils.Commands;
using prinevio.Sources.Pages.Component;
using prinevio.Sources.Res;
using NormeZo.Utils.Extensions.Strings;
using NormeZo.Utils.Formaters;

namespace prinevio.Sources.Pages.StatusUpdate.Calendar.ManageMyCalendar.Components
{
	public partial class StatusUpdateManageMyCalendarHeader : ZaltevanStackLayout
	{
		public StatusUpdateManageMyCalendarHeader()
		{
			InitializeComponent();

            // Tapping the tips marks them closed on the view model when one is bound, and hides
            // them either way.
            Tips.TapCommand = new ExclusiveCommand(() =>
            {
                if (Vm != null)
                    Vm.SetTipsClosed();
                Tips.IsVisible = false;
            },
            "default");
		}

        public StatusUpdateManageMyCalendarViewModel Vm
		{
			get { return BindingContext as StatusUpdateManageMyCalendarViewModel; }
		}

		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();

			if (Vm != null)
			{
				UpdateAccessibility(Vm.AllCalendarCheckedPending, Vm.AllCalendarChecked);
				// Removing before adding leaves one handler when the same view model is bound
				// again.
				Vm.PropertyChanged -= HandleVmPropertyChanged;
				Vm.PropertyChanged += HandleVmPropertyChanged;
			}
		}

		void UpdateAccessibility(bool isUpdatePending, bool isChecked)
		{
			// While an update is pending, the name is blanked rather than showing a state that may
			// change.
			if(isUpdatePending)
			{
				AddOrRemoveAllGestureView.AccessibilityName = string.Empty;

				return;
			}

			// The checked state becomes 1 or 0 as the format's parameter, and the result is
			// appended to the add-all label.
			string accessibleTitleCheck = ParameterizedStringFormater.Format(AppResources.StatusUpdateCalendarMonthLabelAccessible, isChecked ? 1 : 0);

			AddOrRemoveAllGestureView.AccessibilityName = AppResources.StatusUpdateManageMyCalendarAddAllLabel.Append(accessibleTitleCheck);
		}

		void HandleVmPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{

			if (Vm == null)
				return;

			if (e.PropertyName == nameof(Vm.AllCalendarCheckedPending))
			{
				UpdateAccessibility(Vm.AllCalendarCheckedPending, Vm.AllCalendarChecked);
			}

			if (e.PropertyName == nameof(Vm.AllCalendarChecked))
			{
				UpdateAccessibility(Vm.AllCalendarCheckedPending, Vm.AllCalendarChecked);
			}
		}
	}
}
