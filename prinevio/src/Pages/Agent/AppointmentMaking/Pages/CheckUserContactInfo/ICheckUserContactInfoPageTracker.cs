/*
 * Declares the four analytics calls the contact-info check page makes.
 */
namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.CheckUserContactInfo
{
	public interface ICheckUserContactInfoPageTracker
	{
		void PageLaunched();
		void GoBackClicked();
		void ContinueClicked();
		void UpdateUserContactInfoClicked();
	}
}
