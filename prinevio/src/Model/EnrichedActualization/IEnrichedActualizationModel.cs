/*
 * Asynchronous entry point for the declaration flow. It exposes the current declaration and the
 * job search referential, loads each of them, saves each step's statements and validates the
 * declaration. INotifyPropertyChanged lets listeners observe its property changes.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Model.EnrichedActualization.Statements.MaintainRegistration;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyActivities;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyJobSearch;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyOtherActions;
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;

namespace prinevio.Sources.Model.EnrichedActualization
{
    public interface IEnrichedActualizationModel : INotifyPropertyChanged
    {
        IEnrichedActualizationDeclaration CurrentDeclaration { get; }

        IDacMyJobSearchReferential MyJobSearchReferential { get; }

        Task LoadDeclaration();

        /// <summary>
        /// SaveMyActivities, SaveJobSearch and SaveSpecialSituations take an isValidated flag;
        /// SaveOtherActions and SaveMaintainRegistration do not.
        /// </summary>
        Task SaveMyActivities(IMyActivitiesStatement statement, bool isValidated);

        Task SaveJobSearch(IMyJobSearchStatement statement, bool isValidated);

        Task SaveOtherActions(IMyOtherActionsStatement statement);

        /// <summary>
        /// One isValidated flag covers all three special situation statements saved together.
        /// </summary>
        Task SaveSpecialSituations(
            ITrainingAndInternshipStatement trainingAndInternshipStatement,
            ISickAndBirthStatement sickAndBirthStatement,
            IDisabilityAndRetirementStatement disabilityAndRetirementStatement,
            bool isValidated);

        Task SaveMaintainRegistration(IMaintainRegistrationStatement statement);

        Task ValidateDeclaration();

        /// <summary>
        /// isUserEligibleToDacLight is the only input to the referential load.
        /// </summary>
        Task LoadMyJobSearchReferential(bool isUserEligibleToDacLight);
    }
}
