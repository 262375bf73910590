/*
 * Tracking hooks for the agent mail page: one call at launch, then one each for the back tap and
 * the two subject taps.
 */
using GalaSoft.MvvmLight.Command;
using prinevio.Sources.Services.Navigation;
using SeldeTo.Core.Component.Navigation;
using NormeZo.Localization;
using Xamarin.Essentials;

namespace prinevio.Sources.Pages.Agent.Mail
{
	public interface IAgentMailPageTracker
	{
		void PageLaunched();
		void GoBackClicked();
		void MailCompensationSubjectClicked();
		void MailOtherSubjectClicked();
	}
}
