/*
 * Builds the view model for one job-search question, which can carry its own attribute cells as
 * well as nested detail cells. The factory takes the title from the referential and the flags from
 * the answer. It turns the attributes into cells through the attribute factory and each answered
 * detail through the detail factory. The title rules match those of the detail view model, except
 * that either kind of cell triggers the suffix.
 */
using System.Collections.Generic;
using System.Linq;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Attribute;
using prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Detail;
using prinevio.Sources.Pages.EnrichedActualization.Utils;
using prinevio.Sources.Utils.Accessibility;
using NormeZo.Utils.Collections;
using NormeZo.Utils.Extensions.Strings;
using static NormeZo.Utils.Collections.Enumerables;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Question
{
	public class JobSearchQuestionViewModel : IJobSearchQuestionViewModel
	{
		public string Title { get; }
		public string AccessibleTitle { get; }
		public IEnumerable<IJobSearchAttributeViewModel> AttributeCells { get; }
		public IEnumerable<IJobSearchDetailViewModel> DetailCells { get; }

		public bool HasAttributeCells { get; }
		public bool HasDetailCells { get; }

		public bool IsPreloaded { get; }
		public bool IsContested { get; }

		public JobSearchQuestionViewModel(string title, IEnumerable<IJobSearchAttributeViewModel> attributeCells, IEnumerable<IJobSearchDetailViewModel> detailCells, bool isPreloaded, bool isContested)
		{
			AttributeCells = attributeCells;
			DetailCells = detailCells;
			IsPreloaded = isPreloaded;
			IsContested = isContested;

			HasAttributeCells = AttributeCells.Any();
			HasDetailCells = DetailCells.Any();

			// Example: a question with no attributes and one matching detail still gets the colon
			// suffix, because either flag is enough.
			Title = HasAttributeCells || HasDetailCells ? title.Append("\u00A0:", "", false) : title;
			AccessibleTitle = PreloadedHelper.ComputeAccessibilityPrefix(IsPreloaded, IsContested) + title?.FormatAccessible();
		}
	}

	public class JobSearchQuestionViewModelFactory : IJobSearchQuestionViewModelFactory
	{
		private readonly IJobSearchAttributeViewModelFactory _attributeViewModelFactory;

		private readonly IJobSearchDetailViewModelFactory _detailViewModelFactory;

		public JobSearchQuestionViewModelFactory(IJobSearchAttributeViewModelFactory attributeViewModelFactory, IJobSearchDetailViewModelFactory detailViewModelFactory)
		{
			_attributeViewModelFactory = attributeViewModelFactory;
			_detailViewModelFactory = detailViewModelFactory;
		}

		public IJobSearchQuestionViewModel Create(IJobSearchAnswerDetail question, IReferentialDetail questionReferential)
		{
			return new JobSearchQuestionViewModel(questionReferential.Title, GetAttributeViewModels(question, questionReferential), GetDetailViewModels(question, questionReferential), question.IsPreloaded, question.IsContested);
		}

		private IEnumerable<IJobSearchAttributeViewModel> GetAttributeViewModels(IJobSearchAnswerDetail question, IReferentialDetail questionReferential)
		{
			// This is the same empty-list guard as in the detail factory, so HasAttributeCells
			// comes out false when Attributes is null, instead of Any() throwing.
			if (question.Attributes.IsNullOrEmpty())
			{
				return new List<IJobSearchAttributeViewModel>();
			}
			return _attributeViewModelFactory.CreateAll(question.Attributes, questionReferential.Attribute);
		}

		private IEnumerable<IJobSearchDetailViewModel> GetDetailViewModels(IJobSearchAnswerDetail question, IReferentialDetail questionReferential)
		{
			// A new list is returned in every case. A question whose Details is null therefore
			// yields an empty DetailCells, and HasDetailCells is false.
			List<IJobSearchDetailViewModel> list = new List<IJobSearchDetailViewModel>();
			if (question.Details != null)
			{
				foreach (KeyValuePair<string, IJobSearchAnswerDetail> detail in question.Details)
				{
					// Each answered detail is matched by key against the referential details. Keys
					// with no referential entry are dropped without notice, so DetailCells can
					// hold fewer items than question.Details. The list follows the enumeration
					// order of question.Details.
					if (questionReferential.Details.TryGetValue(detail.Key, out var value))
					{
						list.Add(_detailViewModelFactory.Create(detail.Value, value));
					}
				}
			}
			return list;
		}
	}
}
