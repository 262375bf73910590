/*
 * Holds one incoherence message for a list cell, together with a version run through
 * FindAndMakeDateAccessible for accessible reading.
 */
using prinevio.Sources.Utils.Accessibility;

namespace prinevio.Sources.Pages.EnrichedActualization.Incoherences.Components
{
    public class IncoherenceCellViewModel
    {
        public IncoherenceCellViewModel(string message)
        {
            Message = message;
            AccessibleMessage = message.FindAndMakeDateAccessible();
        }

        public string Message { get; }
        public string AccessibleMessage { get; }
    }
}
