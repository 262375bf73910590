using System.Threading.Tasks;
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Model.Internal;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Mail;
using prinevio.Sources.Services.Mail.Dto;

namespace prinevio.Sources.Model.Mail
{
    /// <summary>
    /// The unread letter count of the home tile. The letters closed give DISABLED; without a
    /// session, or with the count closed (DEGRADED), there is no count.
    /// </summary>
    public class MailModel : PeUpdatableModelBase<ModelStatus>, IUpdatableModelController<ModelStatus>, IMailModel
    {
        private readonly IAppConfigurationManager _configurationManager;
        private readonly IMailService _mailService;
        private readonly ISessionManager _session;
        private readonly UpdatableModelStateManager _stateManager;
        private MailCountDto _unreadMailCount;

        public MailModel(IAppConfigurationManager configurationManager, IMailService mailService, ISessionManager session)
        {
            _configurationManager = configurationManager;
            _mailService = mailService;
            _session = session;
            _stateManager = new UpdatableModelStateManager(this, configurationManager);
        }

        public MailCountDto UnreadMailCount
        {
            get => _unreadMailCount;
            private set
            {
                _unreadMailCount = value;
                OnPropertyChanged(nameof(UnreadMailCount));
            }
        }

        /// <summary>
        /// The letter read no longer counts; the server gives the true count at the next update.
        /// </summary>
        public void NotifyMailDidRead(string id)
        {
            if (UnreadMailCount != null && UnreadMailCount.NotRead > 0)
            {
                UnreadMailCount = new MailCountDto { NotRead = UnreadMailCount.NotRead - 1 };
            }
        }

        internal override Task AsyncUpdate() => _stateManager.Update();

        ModelStatus IUpdatableModelController<ModelStatus>.Status
        {
            get => Status;
            set => Status = value;
        }

        public UpdatableModelDriverStatus GetDriverStatus()
        {
            if (!_configurationManager.IsMailOpen)
            {
                return UpdatableModelDriverStatus.DISABLED;
            }
            if (!_session.IsSessionValid())
            {
                return UpdatableModelDriverStatus.NO_INFO;
            }
            return _configurationManager.IsUnreadMailCountOpen ? UpdatableModelDriverStatus.OK : UpdatableModelDriverStatus.DEGRADED;
        }

        public async Task UpdateData(ModelStatus nextStatus)
        {
            UnreadMailCount = nextStatus == ModelStatus.OK
                ? await _mailService.UnreadMailCount(false)
                : null;
        }
    }
}
