/*
 * Exposes, read-only, the VisioPrerequisiteType that a prerequisite item view model stands for.
 */
using prinevio.Sources.Model.AppointmentMaking.Enum;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.VisioPrerequisite.Component
{
	public interface IPrerequisiteItemViewModel
	{
		VisioPrerequisiteType VisioPrerequisiteType { get; }
	}
}
