/*
 * Collects onboarding managers and returns a root page, taking an optional debug version that
 * defaults to -1. It also has calls to signal completion and to reset.
 */
using System;
using Xamarin.Forms;
using SeldeTo.Core.Services.Onboarding.Manager;

namespace SeldeTo.Core.Services.Onboarding
{
	public interface IOnboardingService
	{
		event Action OnOnboardingDone;

		void AddOnboardingManager(IOnboardingManager onboardingManager);

		Page GetRootPage(int debugOnboardingVersion = -1);

		void NotifyOnboardingDone();

		void Reset();
	}
}
