/*
 * Immutable access flags for appointment booking. It has one general flag and three channel flags
 * (agency, phone, visio) for indemnity subjects and for placement subjects, plus referent-agent
 * and supervision flags. The parameterless constructor leaves every flag false.
 */
namespace prinevio.Sources.Model.AppointmentMaking.Data
{
    public class ConfigPrdvl : IConfigPrdvl
    {
        public bool HasAccessIndemnityTypeSubjects { get; }
        public bool HasAccessIndemnityTypeSubjectsInAgency { get; }
        public bool HasAccessIndemnityTypeSubjectsByPhoneCall { get; }
        public bool HasAccessIndemnityTypeSubjectsByVisio { get; }
        public bool HasAccessPlacementTypeSubjects { get; }
        public bool HasAccessPlacementTypeSubjectsInAgency { get; }
        public bool HasAccessPlacementTypeSubjectsByPhoneCall { get; }
        public bool HasAccessPlacementTypeSubjectsByVisio { get; }
        public bool HasReferentAgent { get; }
        public bool IsSupervisedByAgent { get; }

        public ConfigPrdvl() { }
        /// <summary>
        /// The ten flags are positional booleans, so swapping two arguments compiles silently and
        /// misroutes access. No consistency is enforced between a general flag and its channel
        /// flags.
        /// </summary>
        public ConfigPrdvl(
            bool hasAccessIndemnity,
            bool hasAccessIndemnityAgency,
            bool hasAccessIndemnityTel,
            bool hasAccessIndemnityVisio,
            bool hasAccessPlacement,
            bool hasAccessPlacementAgency,
            bool hasAccessPlacementTel,
            bool hasAccessPlacementVisio,
            bool hasReferentAgent,
            bool isSui)
        {
            HasAccessIndemnityTypeSubjects = hasAccessIndemnity;
            HasAccessIndemnityTypeSubjectsInAgency = hasAccessIndemnityAgency;
            HasAccessIndemnityTypeSubjectsByPhoneCall = hasAccessIndemnityTel;
            HasAccessIndemnityTypeSubjectsByVisio = hasAccessIndemnityVisio;
            HasAccessPlacementTypeSubjects = hasAccessPlacement;
            HasAccessPlacementTypeSubjectsInAgency = hasAccessPlacementAgency;
            HasAccessPlacementTypeSubjectsByPhoneCall = hasAccessPlacementTel;
            HasAccessPlacementTypeSubjectsByVisio = hasAccessPlacementVisio;
            HasReferentAgent = hasReferentAgent;
            // The parameter isSui is what feeds IsSupervisedByAgent.
            IsSupervisedByAgent = isSui;
        }
    }
}
