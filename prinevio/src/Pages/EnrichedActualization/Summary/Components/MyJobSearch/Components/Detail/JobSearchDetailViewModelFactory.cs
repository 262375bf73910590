/*
 * Builds a JobSearchDetailViewModel by pairing an answer detail with its referential entry. The
 * referential supplies the title and the attribute definitions. The answer supplies the attribute
 * values and the preloaded and contested flags.
 */
using System.Collections.Generic;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Attribute;
using NormeZo.Utils.Collections;
using static NormeZo.Utils.Collections.Enumerables;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Detail
{
	public class JobSearchDetailViewModelFactory : IJobSearchDetailViewModelFactory
	{
		private readonly IJobSearchAttributeViewModelFactory _attributeViewModelFactory;

		public JobSearchDetailViewModelFactory(IJobSearchAttributeViewModelFactory attributeViewModelFactory)
		{
			_attributeViewModelFactory = attributeViewModelFactory;
		}

		public IJobSearchDetailViewModel Create(IJobSearchAnswerDetail detail, IReferentialDetail detailReferential)
		{
			return new JobSearchDetailViewModel(detailReferential.Title, GetAttributeViewModels(detail, detailReferential), detail.IsPreloaded, detail.IsContested);
		}

		/// <summary>
		/// A null or empty attribute collection returns a fresh empty list and skips the attribute
		/// factory. The view model's Any() check then sees an empty sequence instead of null.
		/// </summary>
		private IEnumerable<IJobSearchAttributeViewModel> GetAttributeViewModels(IJobSearchAnswerDetail detail, IReferentialDetail detailReferential)
		{
			if (detail.Attributes.IsNullOrEmpty())
			{
				return new List<IJobSearchAttributeViewModel>();
			}
			return _attributeViewModelFactory.CreateAll(detail.Attributes, detailReferential.Attribute);
		}
	}
}
