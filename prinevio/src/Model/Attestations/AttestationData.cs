/*
 * Plain descriptor for one attestation: its type, display and help-popup texts, file name,
 * optional period bounds held as strings, and an IsPostOnly flag.
 */
using prinevio.Sources.Model.Attestations.Enum;

namespace prinevio.Sources.Model.Attestations
{
    public class AttestationData
    {
        public AttestationType AttestationType { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public bool IsPostOnly { get; set; }
        public string StartPeriod { get; set; }
        public string EndPeriod { get; set; }
        public string HelpText { get; set; }
        public string HelpTitle { get; set; }
        public string FileName { get; set; }
    }
}
