/*
 * Drives the bare lifecycle service through start, sleep and resume with the filter wrapped around
 * it, and checks that a resume coming sooner than MinTimeToResume reaches only
 * OnAppResumeUnfiltered.
 */
using System.Collections.Generic;
using NormeZo.Application.LifeCycle;
using Xunit;

namespace prinevio.Tests.ApplicationLifeCycle
{
	public class TimeFilteredApplicationLifeCycleTests
	{
		[Fact]
		public void ShortSleepRaisesOnlyTheUnfilteredResume()
		{
			// Wired as ApplicationLifeCycleModule does: the filter wraps the bare service.
			var bare = new XFApplicationLifeCycleService();
			// The resume follows the sleep at once, so the time given to the unfiltered handler is
			// under 60000, and OnAppResume is held back.
			var filtered = new TimeFilteredApplicationLifeCycleService(bare) { MinTimeToResume = 1000 * 60 };
			var unfiltered = new List<long>();
			var resumed = new List<long>();
			filtered.OnAppResumeUnfiltered += (t, e) => unfiltered.Add(t);
			filtered.OnAppResume += (t, e) => resumed.Add(t);

			bare.NotifyAppStart();
			bare.NotifyAppSleep();
			bare.NotifyAppResume();

			Assert.Single(unfiltered);
			Assert.True(unfiltered[0] < 1000 * 60);
			Assert.Empty(resumed);
		}
	}
}
