/*
 * Action sheet for a subject's sub-subjects; Init takes the subject plus async callbacks for a
 * selection and for closing.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Model.AppointmentMaking.Data;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Subjects.Components
{
    public interface ISelectSubSubjectActionSheetViewModel
    {
        void Init(Subject subject, Func<SubSubject, Task> onSelectSubSubjectCallback, Func<Task> onCloseActionSheetCallback);
    }
}
