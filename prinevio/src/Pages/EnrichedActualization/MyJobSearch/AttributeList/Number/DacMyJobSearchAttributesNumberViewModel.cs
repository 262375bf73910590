/*
 * Specialises the generic attributes-list view model for numeric answers. Init makes sure the list
 * opens with at least one editable entry before the base setup runs, and DoBeforeSave drops blank
 * entries the user added, keeping entered numbers and preloaded ones.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;
using prinevio.Sources.Model.EnrichedActualization.JobSearch;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Component.PopupPages;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.List;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.EnrichedActualization.Popups;
using System;
using NormeZo.DI;
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Number
{
	public class DacMyJobSearchAttributesNumberViewModel : DacMyJobSearchAttributesListViewModel<INumberReferentialAttribute, INumberAnswerDetailAttribute>
	{
		public DacMyJobSearchAttributesNumberViewModel (
			ISessionManager session,
			ILoginNavigationService navigationService,
			IJobSearchContext jobSearchContext,
			IEnrichedActualizationPopupService popupService,
			IPopupPageManager popupPageManager,
			IAttributeCellViewModelFactory cellViewModelFactory,
			IDacMyJobSearchAttributesPageTracker tracker) : base (session, navigationService, jobSearchContext, popupService, popupPageManager, cellViewModelFactory, tracker)
		{
		}

		public override void Init (IJobSearchAnswerDetail answerDetail, bool isUpdateMode, Action<IJobSearchAnswerDetail> saveAttributesAction)
		{
			// When the user has filled none, an attribute with an empty number is appended so
			// there is a field to type into, before base Init sees the list.
			if (answerDetail.GetCountUserFilled () == 0)
				answerDetail.Attributes.Add (new NumberAnswerDetailAttribute (string.Empty));
			base.Init (answerDetail, isUpdateMode, saveAttributesAction);
		}

		protected override void DoBeforeSave ()
		{
			// Preloaded attributes stay even when blank; a user entry of only spaces counts as
			// blank and is removed, including the one Init added if left empty.
			AnswerDetail.Attributes.RemoveAll (attribute => !attribute.IsPreloaded && string.IsNullOrWhiteSpace (((INumberAnswerDetailAttribute) attribute).Number));
		}
	}
}
