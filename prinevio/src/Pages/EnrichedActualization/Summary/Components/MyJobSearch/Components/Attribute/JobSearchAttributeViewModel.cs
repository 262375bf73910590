/*
 * Base view model for one job-search attribute. It reads the preloaded and contested flags once
 * from an answer-detail attribute. Subclasses supply the plain and accessible titles and may hide
 * the attribute.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Pages.EnrichedActualization.Utils;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Attribute
{
    public abstract class JobSearchAttributeViewModel : IJobSearchAttributeViewModel
    {
        protected abstract string GetTitle();
        protected abstract string GetAccessibleTitle();

        public bool IsPreloaded { get; }
        public bool IsContested { get; }

        public string Title => GetTitle();

        /// <summary>
        /// The helper turns the two flags into a prefix, which is joined to the subclass text on
        /// every read.
        /// </summary>
        public string AccessibleTitle  => PreloadedHelper.ComputeAccessibilityPrefix(IsPreloaded, IsContested) + GetAccessibleTitle();

        public bool IsVisible => GetVisibility();

        public JobSearchAttributeViewModel(IAnswerDetailAttribute attribute)
        {
            IsPreloaded = attribute.IsPreloaded;
            IsContested = attribute.IsContested;
        }

        /// <summary>
        /// Visible by default; subclasses override this to hide an attribute.
        /// </summary>
        protected virtual bool GetVisibility()
            => true;
    }
}
