/*
 * Attribute list cell exposing its answer, whether it is the last item, and a DoBeforeLeave hook.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Components
{
    public interface IAttributeCellViewModel
    {
        IAnswerDetailAttribute Answer { get; }
        bool IsLastItem { get; }

        void DoBeforeLeave();
    }
}
