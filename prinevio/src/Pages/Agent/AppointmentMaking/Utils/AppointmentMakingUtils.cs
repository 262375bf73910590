/*
 * Maps appointment subject codes, appointment types and deaf-help options to icon names and
 * localized labels, and formats dates and file names for the agent appointment-making pages. The
 * methods are static and keep no state; only FormatNextAppointmentLabel reads the current clock.
 * Unmatched codes or enum values return a placeholder icon name or an empty string instead of
 * throwing.
 */
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice;
using prinevio.Sources.Res;
using NormeZo.Time.NodaTime;
using NormeZo.Utils.Extensions.Strings;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Utils
{
    public static class AppointmentMakingUtils
    {
        /// <summary>
        /// Subject codes are matched exactly and case-sensitively in GetIconSubject.
        /// </summary>
        private const string ALLOCATIONS_CODE = "ALLOCATIONS";
        private const string JOB_SEARCH_CODE = "RECHERCHE_EMPLOI";
        private const string NEW_COMPAGNY_CODE = "CREATION_ENTREPRISE";
        private const string TRAINING_CODE = "PROJET_FORMATION";

        public static string GetIconSubject(string codeSubject)
        {
            switch (codeSubject)
            {
                case ALLOCATIONS_CODE:
                    return "icon_subject_allocation";

                case JOB_SEARCH_CODE:
                    return "icon_subject_job_search";

                case NEW_COMPAGNY_CODE:
                    return "icon_subject_new_company";

                case TRAINING_CODE:
                    return "icon_subject_training";

                // A null code or any code not listed here gets the unknown-subject icon.
                default:
                    return "icon_subject_unknown";
            }
        }

        public static string GetAppointmentTypeLabel(AppointmentType type)
        {
            switch (type)
            {
                case AppointmentType.Agency:
                    return AppResources.AppointmentTypeAgency;

                case AppointmentType.Phone:
                    return AppResources.AppointmentTypePhone;

                case AppointmentType.Visio:
                    return AppResources.AppointmentTypeVisio;

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The string literals become image sources through the Xamarin.Forms implicit conversion
        /// from a file name.
        /// </summary>
        public static ImageSource GetAppointmentTypeImageSourceWithWhiteBackground(AppointmentType type)
        {
            switch (type)
            {
                case AppointmentType.Agency:
                    return "icon_building_bg_white";

                case AppointmentType.Phone:
                    return "icon_phone_bg_white";

                case AppointmentType.Visio:
                    return "icon_webcam_bg_white";

                default:
                    return string.Empty;
            }
        }

        public static ImageSource GetAppointmentTypeImageSourceWithBlueBackground(AppointmentType type)
        {
            switch (type)
            {
                case AppointmentType.Agency:
                    return "icon_building_bg_grey";

                case AppointmentType.Phone:
                    return "icon_phone_bg_grey";

                case AppointmentType.Visio:
                    return "icon_webcam_bg_grey";

                default:
                    return string.Empty;
            }
        }

        public static string GetDeafHelperLabel(DeafHelpAssistance deafHelpAssistance)
        {
            switch (deafHelpAssistance)
            {
                case DeafHelpAssistance.MagneticLoop:
                    return AppResources.DeafHelperMagneticInductionLoop;

                case DeafHelpAssistance.Transcription:
                    return AppResources.DeafHelperTranscription;

                default:
                    return string.Empty;
            }
        }

        public static string FormatDateText(System.DateTime date, int duration)
        {
            // The duration is in minutes and sets the end time, so the format string gets the
            // start as its first argument and the end as its second; for example, a 14:00 start
            // with a duration of 30 gives an end of 14:30.
            var formatDate = string.Format(AppResources.AppointmentDateFormat, date, date.Add(System.TimeSpan.FromMinutes(duration)));
            return formatDate.CapitalizeFirst();
        }

        public static string FormatNextAppointmentLabel(System.DateTime nextAppointmentDateTime)
        {
            // The default DateTime means there is no next appointment, and null is returned rather
            // than an empty label.
            if (nextAppointmentDateTime == default(System.DateTime))
            {
                return null;
            }

            // Only calendar dates are compared, so any time tomorrow matches. For example, at
            // 23:00 on 10 March an appointment at 08:00 on 11 March gets the tomorrow label, while
            // an appointment later today gets the general format.
            if (nextAppointmentDateTime.Date == CurrentClock.Now.Date.AddDays(1))
            {
                return AppResources.AppointmentTypeChoiceNextAppointmentTomorrow;
            }

            return string.Format(AppResources.AppointmentTypeChoiceNextAppointment, nextAppointmentDateTime);
        }

        /// <summary>
        /// The name is the text after the last slash, so "docs/help.pdf" gives "help.pdf". With no
        /// slash, LastIndexOf returns -1, the start index becomes 0 and the whole string is kept. A
        /// null URL throws.
        /// </summary>
        public static string FormatVisioHelpPdfName(string pdfUrl)
            => pdfUrl.Substring(pdfUrl.LastIndexOf("/", System.StringComparison.Ordinal) + 1);
    }
}
