/*
 * Read-only access flags. For each of the indemnity and placement subject types there is one
 * overall flag and one flag per channel (agency, phone call, visio), plus two flags about a
 * referent or supervising agent.
 */
namespace prinevio.Sources.Model.AppointmentMaking.Data
{
    public interface IConfigPrdvl
    {
        bool HasAccessIndemnityTypeSubjects { get; }
        bool HasAccessIndemnityTypeSubjectsInAgency { get; }
        bool HasAccessIndemnityTypeSubjectsByPhoneCall { get; }
        bool HasAccessIndemnityTypeSubjectsByVisio { get; }
        bool HasAccessPlacementTypeSubjects { get; }
        bool HasAccessPlacementTypeSubjectsInAgency { get; }
        bool HasAccessPlacementTypeSubjectsByPhoneCall { get; }
        bool HasAccessPlacementTypeSubjectsByVisio { get; }
        bool HasReferentAgent { get; }
        bool IsSupervisedByAgent { get; }
    }
}
