/*
 * Relays iOS lifecycle callbacks: platform code calls a Notify method, and that method raises the
 * matching event for every subscriber.
 */
using System;

namespace NormeZo.Application.LifeCycle
{
	public class NativeIosLifeCycleService : INativeIosLifeCycleService
	{
		#region INativeIosLifeCycleService implementation
		/// <summary>
		/// Each event starts with an empty handler, so invoking it needs no null check even when
		/// nobody has subscribed.
		/// </summary>
		public event Action FinishLaunching = () => { };

		public event Action OnActivated = () => { };

		public event Action OnResignActivation = () => { };

		public event Action WillEnterForeground = () => { };

		public event Action DidEnterBackground = () => { };

		public event Action WillTerminate = () => { };
		#endregion

		public void NotifyFinishLaunching()
		{
			FinishLaunching.Invoke();
		}

		public void NotifyOnActivated()
		{
			OnActivated.Invoke();
		}

		public void NotifyOnResignActivation()
		{
			OnResignActivation.Invoke();
		}

		public void NotifyWillEnterForeground()
		{
			WillEnterForeground.Invoke();
		}

		public void NotifyDidEnterBackground()
		{
			DidEnterBackground.Invoke();
		}

		public void NotifyWillTerminate()
		{
			WillTerminate.Invoke();
		}


		
	}

}
