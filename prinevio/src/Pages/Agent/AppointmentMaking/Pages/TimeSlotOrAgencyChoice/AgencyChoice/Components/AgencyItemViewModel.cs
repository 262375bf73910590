/*
 * Wraps one agency's planning for display as a list item, working out once at construction the
 * label and color for its first time slot and keeping the command to run when the agency is
 * picked.
 */
using System;
using System.Linq;
using System.Windows.Input;
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Utils;
using prinevio.Sources.Pages.Constants;
using NormeZo.UIComponents.DesignSystem;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.AgencyChoice.Components {
	public class AgencyItemViewModel {
		public Planning Planning { get; }
		public AgencyInfo Agency => Planning.Agency;
		public string NextAvailableTimeSlotText { get; }
		public System.Drawing.Color NextAvailableTimeSlotTextColor { get; }
		public ICommand SelectAgencyCommand { get; }

		public AgencyItemViewModel(Planning planning, ICommand selectAgencyCommand, bool hasFirstAvailableTimeSlot) {
			Planning = planning;
			SelectAgencyCommand = selectAgencyCommand;
			// First() throws if TimeSlots is empty, so the planning must hold at least one slot.
			var timeSlot = Planning.TimeSlots.First();
			NextAvailableTimeSlotText = AppointmentMakingUtils.FormatNextAppointmentLabel(timeSlot.DateTime);
			// Jade only when the caller passes true; otherwise the standard text color.
			NextAvailableTimeSlotTextColor = hasFirstAvailableTimeSlot ? UIConstantsV2.JADE_COLOR : DSConstants.TEXT_COLOR_100;
		}
	}
}
