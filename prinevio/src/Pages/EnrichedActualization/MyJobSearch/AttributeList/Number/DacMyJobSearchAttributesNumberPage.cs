/*
 * Page for numeric job-search attributes: it resolves the numeric list view model from the
 * dependency resolver and hands it, with the answer detail, update-mode flag and save callback, to
 * the shared attributes-list page.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.List;
using System;
using NormeZo.DI;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Number
{
	public class DacMyJobSearchAttributesNumberPage : DacMyJobSearchAttributesListPage
	{
		public DacMyJobSearchAttributesNumberPage (IJobSearchAnswerDetail answerDetail, bool isUpdateMode, Action<IJobSearchAnswerDetail> saveAttributesAction)
				: base (DependencyResolver.Current.Resolve<DacMyJobSearchAttributesNumberViewModel> (), answerDetail, isUpdateMode, saveAttributesAction)
		{
		}
	}
}
