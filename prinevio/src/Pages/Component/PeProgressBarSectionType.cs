using SeldeTo.Core.Component;
using prinevio.Sources.Pages.Component;

namespace prinevio.Sources.Pages.Component
{
    /// <summary>
    /// Styling role of one section in a progress bar, chosen from the section's position in the
    /// list.
    /// </summary>
    public enum PeProgressBarSectionType
    {
        // no styling
        DEFAULT_SECTION, 

        // first element of the list
		FIRST_SECTION,

        // last element of the list
        LAST_SECTION 
    }
}
