/*
 * Declares an action sheet that shows the sub-subjects of a given subject and passes that subject
 * and the chosen sub-subject to an asynchronous callback.
 */
using System.Threading.Tasks;
using prinevio.Sources.Model.AppointmentMaking.Data;

namespace prinevio.Sources.Services.AppointmentMaking.ActionSheets
{
    public interface ISelectSubSubjectActionSheetService
    {
        bool IsShowing { get; }

        Task ShowSelectSubSubjectActionSheet(Subject subject, System.Func<Subject, SubSubject, Task> onSelectSubSubjectCallback);

        Task DismissActionSheet();
    }
}
