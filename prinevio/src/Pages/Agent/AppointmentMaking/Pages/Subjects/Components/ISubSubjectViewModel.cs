/*
 * Item wrapping one sub-subject, with the command bound to its click.
 */
using System.Windows.Input;
using prinevio.Sources.Model.AppointmentMaking.Data;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Subjects.Components
{
    public interface ISubSubjectViewModel
    {
        SubSubject SubSubject { get; }

        ICommand ClickedCommand { get; }
    }
}
