/*
 * Supplies the support mail address: the configured parameter when it has non-whitespace text,
 * otherwise a fallback constant. The configuration is read on every access, so a changed parameter
 * is picked up without recreating the provider.
 */
using prinevio.Configuration.Sources.Constants;
using prinevio.Sources.Model.Configuration;

namespace prinevio.Sources.Utils
{
	public class MailRecipientProvider : IMailRecipientProvider
	{
        private IAppConfiguration _appConfiguration;
		public MailRecipientProvider(IAppConfiguration appConfiguration)
		{
            _appConfiguration = appConfiguration;
		}

		public string MailSupportRecipient {
            get
            {
                if (!string.IsNullOrWhiteSpace(_appConfiguration.SupportEmailParameter))
                {
                    return _appConfiguration.SupportEmailParameter;
                }
                return EnvironmentConstants.FALLBACK_MAIL_SUPPORT_RECIPIENT;
            }
         }
    }
}
