/*
 * Deaf help options for appointment making; None is the zero default.
 */
namespace prinevio.Sources.Model.AppointmentMaking.Data
{
    public enum DeafHelpAssistance
    {
        None,
        MagneticLoop,
        Transcription
    }
}
