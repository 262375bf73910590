/*
 * Relays Android lifecycle callbacks: platform code calls a Notify method, and that method raises
 * the matching event for every subscriber.
 */
using System;

namespace NormeZo.Application.LifeCycle
{
	public class NativeAndroidLifeCycleService : INativeAndroidLifeCycleService
	{
		#region INativeAndroidLifeCycleService implementation

		/// <summary>
		/// Each event starts with an empty handler, so invoking it needs no null check even when
		/// nobody has subscribed.
		/// </summary>
		public event Action OnCreate = () => { };

		public event Action OnDestroy = () => { };

		public event Action OnPause = () => { };

		public event Action OnRestart = () => { };

		public event Action OnResume = () => { };

		public event Action OnStop = () => { };

		public event Action OnStart = () => { };

		#endregion

		public void NotifyOnCreate()
		{
			OnCreate.Invoke();
		}

		public void NotifyOnDestroy()
		{
			OnDestroy.Invoke();
		}

		public void NotifyOnPause()
		{
			OnPause.Invoke();
		}

		public void NotifyOnRestart()
		{
			OnRestart.Invoke();
		}

		public void NotifyOnResume()
		{
			OnResume.Invoke();
		}

		public void NotifyOnStop()
		{
			OnStop.Invoke();
		}

		public void NotifyOnStart()
		{
			OnStart.Invoke();
		}
	}
}
