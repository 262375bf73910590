/*
 * Splits app lifecycle notification into a subscriber-facing set of start, resume and sleep events
 * and a notifier interface that triggers them.
 */
using System;

namespace NormeZo.Application.LifeCycle
{	
	public interface IWeakEventApplicationLifeCycle
	{
		event EventHandler AppStart;

		event EventHandler<AppResumeEventArgs> AppResume;

		event EventHandler<AppSleepEventArgs> AppSleep;
	}

	public interface IWeakEventApplicationLifeCycleNotifier
	{
		void NotifyAppStart();

		void NotifyAppResume();

		void NotifyAppSleep();
	}
}
