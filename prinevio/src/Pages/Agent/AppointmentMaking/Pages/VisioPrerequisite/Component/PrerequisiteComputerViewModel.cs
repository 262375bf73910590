/*
 * Stateless prerequisite-item view model whose only member is a type that is constant for every
 * instance: the computer prerequisite.
 */
using prinevio.Sources.Model.AppointmentMaking.Enum;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.VisioPrerequisite.Component
{
    public class PrerequisiteComputerViewModel : IPrerequisiteItemViewModel
    {
        public VisioPrerequisiteType VisioPrerequisiteType => VisioPrerequisiteType.COMPUTER;
    }
}
