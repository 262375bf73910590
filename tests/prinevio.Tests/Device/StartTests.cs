using prinevio.Tests.Support;
using Xunit;

namespace prinevio.Tests.Phone
{
	/// <summary>
	/// The start (README: dotnet run --project stubs/Device): a first launch shows the onboarding, and
	/// skipping it leads to Home.
	/// </summary>
	[Collection("Phone")]
	public class StartTests
	{
		[Fact]
		public void FirstLaunchShowsOnboardingAndSkipLeadsHome()
		{
			using (var start = new PhoneStart("start"))
			{
				var phone = start.Phone;
				var screen = phone.Screen();
				Assert.True(screen.Contains("> OnBoardingNewInstallPage"), screen);

				screen = phone.Do("tap Passer");
				Assert.False(screen.StartsWith("??"), screen);
				screen = phone.Do("wait 2");
				Assert.True(screen.Contains("> HomePage \"Mon Espace Emploi\""), screen);
			}
		}
	}
}
