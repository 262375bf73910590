/*
 * Pairs a subject with an icon source and the command run when it is clicked. All three are set
 * once in the constructor and exposed read-only for binding.
 */
using System.Windows.Input;
using prinevio.Sources.Model.AppointmentMaking.Data;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Subjects.Components
{
    public class SubjectViewModel : ISubjectViewModel
    {
        public Subject Subject { get; }
        public string IconSource { get; }
        public ICommand ClickedCommand { get; }

        public SubjectViewModel(Subject subject, string iconSource, ICommand clickedCommand)
        {
            Subject = subject;
            IconSource = iconSource;
            ClickedCommand = clickedCommand;
        }
    }
}
