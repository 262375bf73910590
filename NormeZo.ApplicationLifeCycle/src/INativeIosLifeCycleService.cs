/*
 * Exposes iOS app lifecycle callbacks, such as launching, activation and backgrounding, as
 * parameterless events for subscribers.
 */
using System;

namespace NormeZo.Application.LifeCycle
{
	public interface INativeIosLifeCycleService
	{
		event Action FinishLaunching;

		event Action OnActivated;

		event Action OnResignActivation;

		event Action WillEnterForeground;

		event Action DidEnterBackground;

		event Action WillTerminate;
	}
}
