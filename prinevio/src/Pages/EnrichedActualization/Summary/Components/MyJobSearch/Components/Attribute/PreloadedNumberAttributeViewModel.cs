/*
 * Collapses several preloaded number answers into one summary line that shows how many there are,
 * not their values.
 */
using System.Collections.Generic;
using System.Linq;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;
using prinevio.Sources.Model.EnrichedActualization.Preloaded;
using prinevio.Sources.Res;
using prinevio.Sources.Utils.Accessibility;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Attribute
{
    public class PreloadedNumberAttributeViewModel : JobSearchAttributeViewModel
    {
        private readonly int _preloadedNumberAttributesCount;
        private readonly INumberReferentialAttribute _referential;

        /// <summary>
        /// The base receives a synthetic preloaded attribute that is contested only when every
        /// grouped attribute is contested; an empty list would count as contested.
        /// </summary>
        public PreloadedNumberAttributeViewModel(IList<IPreloadedNumberAnswerDetailAttribute> attributes, INumberReferentialAttribute referential)
            : base(new PreloadedNumberAnswerDetailAttribute(
                new PreloadedInformation(true, attributes.All(att => att.IsContested), null, null)))
        {
            _preloadedNumberAttributesCount = attributes.Count;
            _referential = referential;
        }

        protected override string GetTitle()
        {
            // A count of 0 or 1 removes "(s)" and larger counts use "s", so 3 with "offer(s)"
            // gives "3 offers".
            string label = _referential.Label.Replace("(s)", _preloadedNumberAttributesCount <= 1 ? string.Empty : "s");

            return string.Join(" ", _preloadedNumberAttributesCount, label);
        }

        protected override string GetAccessibleTitle()
        {
            return Title.FormatAccessible();
        }
    }
}
