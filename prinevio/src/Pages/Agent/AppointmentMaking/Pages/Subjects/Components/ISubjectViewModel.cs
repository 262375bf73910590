/*
 * Item wrapping one subject, with an icon source and the command bound to its click.
 */
using System.Windows.Input;
using prinevio.Sources.Model.AppointmentMaking.Data;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Subjects.Components
{
    public interface ISubjectViewModel
    {
        Subject Subject { get; }

        string IconSource { get; }

        ICommand ClickedCommand { get; }
    }
}
