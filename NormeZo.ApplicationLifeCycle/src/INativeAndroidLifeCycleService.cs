/*
 * Exposes Android activity lifecycle callbacks as parameterless events that subscribers can attach
 * to.
 */
using System;

namespace NormeZo.Application.LifeCycle
{
	public interface INativeAndroidLifeCycleService
	{
		event Action OnCreate;

		event Action OnDestroy;

		event Action OnPause;

		event Action OnRestart;

		event Action OnResume;

		event Action OnStop;

		event Action OnStart;
	}
}
