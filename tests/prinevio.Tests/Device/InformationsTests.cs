using System;
using System.Linq;
using prinevio.Sources.Res;
using prinevio.Tests.Support;
using Xunit;

namespace prinevio.Tests.Phone
{
	/// <summary>
	/// Informations: the terms read as text, "Donner mon avis" writes to the support address with the
	/// version and the job seeker's id in the subject, and the push notifications switch turned on
	/// stays on at the next start.
	/// </summary>
	[Collection("Phone")]
	public class InformationsTests
	{
		[Fact]
		public void TermsFeedbackMailAndPushToggleKept()
		{
			string data;
			using (var start = new PhoneStart("informations"))
			{
				var phone = start.Phone;
				start.SignIn();
				data = start.Data;
				phone.Do("tap Informations");

				var screen = phone.Do("tap Conditions d'utilisation");
				Assert.True(screen.Contains("> CguPage") && screen.Contains("Les données saisies sont utilisées uniquement pour le traitement de votre dossier.")
					&& !screen.Contains("<p>"), screen);
				phone.Do("back");

				// remote-config.json: param_mail_support; profile.json: the rsin; the stand-in phone's app is version 1.0.0.
				screen = phone.Do("tap Donner mon avis");
				var subject = string.Format(AppResources.InformationPageGiveYourFeedbackObjectAndroid, "1.0.0", "1234567A");
				Assert.True(screen.Split('\n').Any(l => Uri.UnescapeDataString(l).StartsWith("mailto: mailto:support-appli@employment-agency.example?subject=" + subject + "&")), screen);

				screen = phone.Do("tap switch");
				Assert.True(screen.Contains("[switch: on]"), screen);
			}
			using (var start = new PhoneStart("informations", data: data))
			{
				var phone = start.Phone;
				phone.Do("answer Touch the sensor");
				phone.Do("wait 2");
				var screen = phone.Do("tap Informations");
				Assert.True(screen.Contains("> InformationsPage") && screen.Contains("[switch: on]"), screen);
			}
		}

		/// <summary>
		/// With the app's notifications off in the phone's settings, the switch turned on asks to change
		/// them there: the app's popup for a refused permission, whose button opens the settings.
		/// </summary>
		[Fact]
		public void PushRefusedByThePhoneSettingsOpensThem()
		{
			var data = PhoneStart.SkipOnboarding("informations-denied");
			var screens = PhoneStart.ColdStart(data, "wait 2\ntap Se connecter\nwait 3\ntap Utiliser mon empreinte\nwait 3\ntap Informations\nwait 2\ntap switch\nwait 2\ntap Ouvrir les réglages",
				"--deny Notification").Split("\n> ");
			Assert.True(screens[^3].Contains("Autorisation refusée"), screens[^3]);
			Assert.True(screens[^2].Contains("settings: notifications"), screens[^2]);
		}
	}
}
