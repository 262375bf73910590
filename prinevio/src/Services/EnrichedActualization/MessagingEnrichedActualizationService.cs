/*
 * Wraps another IEnrichedActualizationService and forwards every call to it unchanged, then
 * announces each successful save on the messenger with a DacDeclarationUpdatedMessage. The message
 * is sent only after the wrapped call's task completes, so a save that throws sends nothing and
 * the exception reaches the caller as is. The two read methods forward their task directly and
 * never send a message, so listeners hear only about changes to the declaration.
 */
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Messaging;
using prinevio.Sources.Messaging;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Model.EnrichedActualization.Data.User;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Model.EnrichedActualization.Statements.MaintainRegistration;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyActivities;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyJobSearch;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyOtherActions;
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;

namespace prinevio.Sources.Services.EnrichedActualization
{
    public class MessagingEnrichedActualizationService : IEnrichedActualizationService
    {
        /// <summary>
        /// The wrapped service that does the actual work; this class adds no validation of its own
        /// and relies on it for null checks and errors.
        /// </summary>
        private readonly IEnrichedActualizationService _delegate;
        private readonly IMessenger _messenger;

        public MessagingEnrichedActualizationService(IEnrichedActualizationService enrichedActualizationService,
                                                     IMessenger messenger)
        {
            _delegate = enrichedActualizationService;
            _messenger = messenger;
        }

        /// <summary>
        /// Awaiting first fixes the order: the result exists before listeners are notified, and if
        /// the wrapped service throws, the message line is never reached.
        /// </summary>
        public async Task<IEnrichedActualizationDeclaration> SaveMyActivities(IMyActivitiesStatement statement, IDacUser user, bool isValidated)
        {
            var result = await _delegate.SaveMyActivities(statement, user, isValidated);

            OnDeclarationUpdateSucceed();

            return result;
        }

        public async Task<IEnrichedActualizationDeclaration> SaveJobSearch(IMyJobSearchStatement statement, bool isValidated)
        {
            var result = await _delegate.SaveJobSearch(statement, isValidated);

            OnDeclarationUpdateSucceed();

            return result;
        }

        /// <summary>
        /// The message is sent for this step as well, although it has no finish-later variant.
        /// </summary>
        public async Task<IEnrichedActualizationDeclaration> SaveOtherActions(IMyOtherActionsStatement statement)
        {
            var result = await _delegate.SaveOtherActions(statement);

            OnDeclarationUpdateSucceed();

            return result;
        }

        public async Task<IEnrichedActualizationDeclaration> SaveSpecialSituations(ITrainingAndInternshipStatement trainingAndInternshipStatement,
                                                                                 ISickAndBirthStatement sickAndBirthStatement,
                                                                                 IDisabilityAndRetirementStatement disabilityAndRetirementStatement,
                                                                                 bool isValidated)
        {
            var result = await _delegate.SaveSpecialSituations(trainingAndInternshipStatement, sickAndBirthStatement, disabilityAndRetirementStatement, isValidated);

            OnDeclarationUpdateSucceed();

            return result;
        }

        public async Task<IEnrichedActualizationDeclaration> SaveMaintainRegistration(IMaintainRegistrationStatement statement, bool isValidated)
        {
            var result = await _delegate.SaveMaintainRegistration(statement, isValidated);

            OnDeclarationUpdateSucceed();

            return result;
        }

        /// <summary>
        /// Not async: the wrapped task is returned as is, with no notification since nothing
        /// changed.
        /// </summary>
        public Task<IEnrichedActualizationDeclaration> GetDeclaration()
        {
            return _delegate.GetDeclaration();
        }

        public Task<IDacMyJobSearchReferential> GetMyJobSearchReferential(bool isUserEligibleToDacLight)
        {
            return _delegate.GetMyJobSearchReferential(isUserEligibleToDacLight);
        }

        /// <summary>
        /// A new message instance is sent on every successful save; it carries no data, so
        /// receivers must fetch the declaration again themselves if they need it.
        /// </summary>
        private void OnDeclarationUpdateSucceed()
        {
            _messenger.Send(new DacDeclarationUpdatedMessage());
        }
    }
}
