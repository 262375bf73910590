using System;
using prinevio.Tests.Support;
using StandIn.Phone;
using Xunit;

namespace prinevio.Tests.Phone
{
	/// <summary>
	/// Links: the app started by an openurl link opens the address it carries (decoded) in the app, when
	/// it is on the agency's web site.
	/// </summary>
	[Collection("Phone")]
	public class LinkTests
	{
		[Fact]
		public void OpenUrlLinkOpensItsAddress()
		{
			var link = new Intent { Data = new Uri("com.example.jobseekerapp://openurl?url=https%3A%2F%2Fwww.employment-agency.example%2Faide%3Ftheme%3Dactualisation&openinapp=true&screenname=aide") };
			using (var start = new PhoneStart("link", intent: link))
			{
				var screen = start.Phone.Do("wait 1");
				Assert.Contains("browser tab: https://www.employment-agency.example/aide?theme=actualisation ", screen);
			}
		}

		[Fact]
		public void OpenUrlLinkToAnotherSiteOpensNothing()
		{
			var link = new Intent { Data = new Uri("com.example.jobseekerapp://openurl?url=https%3A%2F%2Fwww.other-site.example%2Faide&openinapp=true&screenname=aide") };
			using (var start = new PhoneStart("link-other", intent: link))
			{
				var screen = start.Phone.Do("wait 1");
				Assert.True(screen.Contains("> OnBoardingNewInstallPage") && !screen.Contains("browser"), screen);
			}
		}
	}
}
