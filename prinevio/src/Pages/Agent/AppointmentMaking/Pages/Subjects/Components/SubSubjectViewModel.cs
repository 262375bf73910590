/*
 * Pairs one sub-subject with the command run when it is clicked. Both are set once and are
 * read-only.
 */
using System.Windows.Input;
using prinevio.Sources.Model.AppointmentMaking.Data;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Subjects.Components
{
    public class SubSubjectViewModel : ISubSubjectViewModel
    {
        public SubSubject SubSubject { get; }
        public ICommand ClickedCommand { get; }

        public SubSubjectViewModel(SubSubject subSubject, ICommand clickedCommand)
        {
            SubSubject = subSubject;
            ClickedCommand = clickedCommand;
        }
    }
}
