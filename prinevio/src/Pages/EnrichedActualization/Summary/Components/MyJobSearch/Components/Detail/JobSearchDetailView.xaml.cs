/*
 * Displays one detail of a job-search answer. The view model takes a title, attribute cells and
 * the preloaded and contested flags, and works out all of its display values once, in its
 * constructor. When the StackLayout is bound to that view model, it copies the flags onto its
 * PreloadedTag.
 */
using System.Collections.Generic;
using System.Linq;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Attribute;
using prinevio.Sources.Pages.EnrichedActualization.Utils;
using prinevio.Sources.Utils.Accessibility;
using NormeZo.Utils.Extensions.Strings;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Detail
{
	public partial class JobSearchDetailView : StackLayout
	{
		public JobSearchDetailView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Base handling runs first. If the BindingContext is any other type, or null, PreloadedTag
		/// keeps its previous visibility and contested state.
		/// </summary>
		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();
			if (BindingContext is JobSearchDetailViewModel jobSearchDetailViewModel)
			{
				PreloadedTag.IsVisible = jobSearchDetailViewModel.IsPreloaded;
				PreloadedTag.IsContested = jobSearchDetailViewModel.IsContested;
			}
		}
	}

	public class JobSearchDetailViewModel : IJobSearchDetailViewModel
	{
		public string Title { get; }
		public string AccessibleTitle { get; }
		public IEnumerable<IJobSearchAttributeViewModel> AttributeCells { get; }

		public bool HasAttributeCells { get; }

		public bool IsPreloaded { get; }
		public bool IsContested { get; }

		public JobSearchDetailViewModel(string title, IEnumerable<IJobSearchAttributeViewModel> attributeCells, bool isPreloaded, bool isContested)
		{
			AttributeCells = attributeCells;
			IsPreloaded = isPreloaded;
			IsContested = isContested;

			HasAttributeCells = AttributeCells.Any();

			// The title gets the non-breaking-space-and-colon suffix only when there are cells
			// below it. AccessibleTitle is built from the raw title, so the suffix is never read
			// aloud. If the title is null, AccessibleTitle holds just the prefix.
			Title = HasAttributeCells ? title.Append("\u00A0:", "", false) : title;
			AccessibleTitle = PreloadedHelper.ComputeAccessibilityPrefix(IsPreloaded, IsContested) + title?.FormatAccessible();
		}
	}
}
