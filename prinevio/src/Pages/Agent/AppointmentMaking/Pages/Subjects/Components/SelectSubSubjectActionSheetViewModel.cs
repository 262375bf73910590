/*
 * Holds the sub-subject choices and the select and close commands for the action sheet. Init
 * stores both callbacks and wraps each sub-subject of the subject in a SubSubjectViewModel. Every
 * item gets the same select command. Both commands are created lazily and only forward to the
 * stored callbacks, so Init must run before either command executes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using prinevio.Sources.Model.AppointmentMaking.Data;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Subjects.Components
{
    public class SelectSubSubjectActionSheetViewModel : ISelectSubSubjectActionSheetViewModel
    {
        private Func<SubSubject, Task> _onSelectSubSubjectCallback;
        private Func<Task> _onCloseActionSheetCallback;
        private ICommand _selectSubSubjectCommand;
        private ICommand _closeCommand;

        public IList<SubSubjectViewModel> SubSubjectViewModels { get; set; }

        public SelectSubSubjectActionSheetViewModel()
        {
            // Starts as an empty list so the property is not null before Init replaces it.
            SubSubjectViewModels = new List<SubSubjectViewModel>();
        }

        public void Init(Subject subject, Func<SubSubject, Task> onSelectSubSubjectCallback, Func<Task> onCloseActionSheetCallback)
        {
            _onSelectSubSubjectCallback = onSelectSubSubjectCallback;
            _onCloseActionSheetCallback = onCloseActionSheetCallback;

            // If subject or its SubSubjects is null, the list becomes null rather than empty. Null
            // entries become null items, so [A, null] yields [view model for A, null].
            SubSubjectViewModels = subject?.SubSubjects?.Select(CreateSubSubjectViewModel).ToList();
        }
         
        private SubSubjectViewModel CreateSubSubjectViewModel(SubSubject subSubject)
        {
            return subSubject == null
                ? null
                : new SubSubjectViewModel(subSubject, SelectSubSubjectCommand);
        }

        /// <summary>
        /// Created on first access and shared by every item; it awaits the select callback that
        /// Init stored.
        /// </summary>
        public ICommand SelectSubSubjectCommand =>
            _selectSubSubjectCommand ??= new ExclusiveCommand<SubSubject>(async subSubject => await _onSelectSubSubjectCallback(subSubject));

        /// <summary>
        /// Created on first access; it awaits the close callback that Init stored.
        /// </summary>
        public ICommand CloseCommand =>
            _closeCommand ??= new ExclusiveCommand(async () => await _onCloseActionSheetCallback());
    }
}
