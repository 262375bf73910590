/*
 * Builds the two user kinds from services injected once in the constructor: a BrasabexUser from
 * login credentials using the status-update service, and a ValterenUser from a unique id using the
 * typology, civil-state, situations and file-beneficiary services. Each call makes a new instance;
 * no user is cached here.
 */
using prinevio.Sources.Services.CivilState;
using prinevio.Sources.Services.FileBeneficiary;
using prinevio.Sources.Services.Situations;
using prinevio.Sources.Services.StatusUpdate.Brasabex;
using prinevio.Sources.Services.UserTypology;

namespace prinevio.Sources.Model.User
{
    /// <summary>
    /// Factory User
    /// </summary>
    public class PeUserFactory : IUserFactory
    {
        /// <summary>
        /// Only Brasabex users are given this service.
        /// </summary>
        private readonly IBrasabexStatusUpdateService _brasabexService;

        private readonly IUserTypologyService _userTypologyService;

        private readonly ICivilStateService _civilStateService;

        private readonly ISituationsService _situationsService;

        private readonly IFileBeneficiaryService _fileBeneficiaryService;

        /// <summary>
        /// The services are stored as passed and shared by every user this factory makes.
        /// </summary>
        public PeUserFactory(IBrasabexStatusUpdateService brasabexService,
            IUserTypologyService userTypologyService,
            ICivilStateService civilStateService,
            ISituationsService situationsService,
            IFileBeneficiaryService fileBeneficiaryService)
        {
            _brasabexService = brasabexService;
            _userTypologyService = userTypologyService;
            _civilStateService = civilStateService;
            _situationsService = situationsService;
            _fileBeneficiaryService = fileBeneficiaryService;
        }

        /// <summary>
        /// Create Brasabex User
        /// </summary>
        /// <param name="credentials">User's credentials</param>
        public IBrasabexUser CreateBrasabexUser(ILoginCredentials credentials)
        {
            // The credentials are passed to the new user as given; the factory does not validate
            // them.
            return new BrasabexUser(_brasabexService, credentials);
        }

        /// <summary>
        /// Create Valteren User
        /// </summary>
        /// <param name="uniqueId">User's unique identifier</param>
        public IPeUser CreateValterenUser(string uniqueId)
        {
            // VALTEREN users are created without the brasabex service, which only BrasabexUser
            // receives.
            return new ValterenUser(_userTypologyService, _civilStateService, _situationsService, _fileBeneficiaryService, uniqueId);
        }
    }
}
