using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Agent.Components
{
    /// <summary>
    /// Analytics tracker for <see cref="AgentSubjectActionPage"/>.
    /// </summary>
    public class AgentSubjectActionPageTracker
    {
        /// <summary>
        /// "Email sended" analytics event key.
        /// </summary>
        public const string MailSendedKey = "AgentSubjectActionPageTracker.mailSended";

        /// <summary>
        /// Analytics reporting service.
        /// </summary>
        private readonly IAnalyticsProxy _proxy;

        /// <summary>
        /// Constructor of <see cref="AgentSubjectActionPageTracker"/>.
        /// </summary>
        /// <param name="proxy">Analytics reporting service.</param>
        public AgentSubjectActionPageTracker(IAnalyticsProxy proxy)
        {
            // The proxy is stored as given; a null proxy fails only when a mail event is sent.
            _proxy = proxy;
        }

        /// <summary>
        /// Send tracker "mail sent".
        /// </summary>
        public virtual void MailSended(AgentSubjectActionViewModel vm)
        {
            // The key keeps the "Sended" spelling, so a configurer must use this exact string to
            // match it.
            _proxy.Event(MailSendedKey, vm);
        }
    }
}
