/*
 * Saves each part of the declaration (activities, job search, other actions, special situations
 * and maintaining registration) and reads both the declaration and the job search referential.
 * Every save returns an IEnrichedActualizationDeclaration.
 */
using System.Threading.Tasks;
using prinevio.Sources.Model.EnrichedActualization.Data.User;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Model.EnrichedActualization.Statements.MaintainRegistration;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyActivities;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyOtherActions;
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyJobSearch;

namespace prinevio.Sources.Services.EnrichedActualization
{
    public interface IEnrichedActualizationService
    {
        /// <summary>
        /// Saving activities also needs the user, just as the activities assembler does; the
        /// isValidated flag is passed to every save except SaveOtherActions.
        /// </summary>
        Task<IEnrichedActualizationDeclaration> SaveMyActivities(IMyActivitiesStatement statement, IDacUser user, bool isValidated);

        Task<IEnrichedActualizationDeclaration> SaveJobSearch(IMyJobSearchStatement statement, bool isValidated);

        Task<IEnrichedActualizationDeclaration> SaveOtherActions(IMyOtherActionsStatement statement);

        /// <summary>
        /// Special situations are saved together from three statements: training and internship,
        /// sick and birth, and disability and retirement.
        /// </summary>
        Task<IEnrichedActualizationDeclaration> SaveSpecialSituations(
            ITrainingAndInternshipStatement trainingAndInternshipStatement,
            ISickAndBirthStatement sickAndBirthStatement,
            IDisabilityAndRetirementStatement disabilityAndRetirementStatement,
            bool isValidated);

        Task<IEnrichedActualizationDeclaration> SaveMaintainRegistration(IMaintainRegistrationStatement statement, bool isValidated);

        Task<IEnrichedActualizationDeclaration> GetDeclaration();

        /// <summary>
        /// The referential is requested according to the isUserEligibleToDacLight flag.
        /// </summary>
        Task<IDacMyJobSearchReferential> GetMyJobSearchReferential(bool isUserEligibleToDacLight);
    }
}
