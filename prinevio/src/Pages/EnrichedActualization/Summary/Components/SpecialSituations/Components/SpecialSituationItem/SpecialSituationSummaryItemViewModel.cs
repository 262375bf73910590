/*
 * Holds the display data for one special-situation row in the summary and composes its
 * screen-reader text from that data. Accessibility is rebuilt on every read. It joins the
 * preloaded status label, DetailsText and DatesText in that order, so it always reflects the
 * current property values.
 */
using System;
using System.Collections.Generic;
using prinevio.Sources.Res;
using prinevio.Sources.Utils.Accessibility;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.SpecialSituations.Components.SpecialSituationItem
{
    public class SpecialSituationSummaryItemViewModel : ISpecialSituationSummaryItemViewModel
    {
        public bool IsPreloaded { get; set; }

        public bool IsContested { get; set; }

        public string DetailsText { get; set; }

        public string DatesText { get; set; }

        public DateTime StartDate { get; set; }

        public string Accessibility => BuildAccessibility();

        public bool IsMaleTag { get; set; }

        private string BuildAccessibility()
        {
            var accessibilityLabels = new List<string>
            {
                BuildPreloadedText(), DetailsText, DatesText,
            };
            return accessibilityLabels.Join().FormatAllAccessibility();
        }

        private string BuildPreloadedText()
        {
            // An item that is not preloaded adds an empty status part. A preloaded item picks the
            // contested label or the other status label depending on IsContested.
            if (!IsPreloaded)
            {
                return string.Empty;
            }

            return IsContested ? AppResources.DacPreloadedActivityContestedStatusLabel : AppResources.DacPreloadedActivityKnownByPEStatusLabel;
        }
    }
}
