/*
 * Tracks start, resume and sleep timestamps and publishes lifecycle events through the
 * Xamarin.Forms WeakEventManager, so subscribers are referenced weakly. Each notifier method
 * stamps the current UTC time, computes the elapsed milliseconds and raises the event by name. The
 * names used in add, remove and HandleEvent must match, or handlers are never called.
 */
using System;
using NormeZo.LoggerFacade;
using NormeZo.Utils;

namespace NormeZo.Application.LifeCycle
{
	public class XFWeakEventApplicationLifeCycle : IWeakEventApplicationLifeCycle, IWeakEventApplicationLifeCycleNotifier
	{
		private readonly WeakEventManager _eventManager = new WeakEventManager();

		private static readonly ILogger _logger = Log.ForContext<XFWeakEventApplicationLifeCycle>();

		public event EventHandler AppStart
		{
			add
			{
				_eventManager.AddEventHandler("AppStart", value);
			}
			remove
			{
				_eventManager.RemoveEventHandler("AppStart", value);
			}
		}

		public event EventHandler<AppResumeEventArgs> AppResume
		{
			add
			{
				_eventManager.AddEventHandler("AppResume", value);
			}
			remove
			{
				_eventManager.RemoveEventHandler("AppResume", value);
			}
		}

		public event EventHandler<AppSleepEventArgs> AppSleep
		{
			add
			{
				_eventManager.AddEventHandler("AppSleep", value);
			}
			remove
			{
				_eventManager.RemoveEventHandler("AppSleep", value);
			}
		}

		private const long TICKS_PER_MS = 10 * 1000;

		

		private DateTime _start;
		private DateTime _end;

		public void NotifyAppStart()
		{
			_start = DateTimeProvider.Default.UtcNow;
			_logger.Debug("NotifyAppStart");

			_eventManager.HandleEvent(this, EventArgs.Empty, "AppStart");
		}

		public void NotifyAppResume()
		{
			_start = DateTimeProvider.Default.UtcNow;
			var sleepTime = ComputeSleepTime();

			_logger.Debug("NotifyAppResume: sleepTime={0}", sleepTime);
			_eventManager.HandleEvent(this, new AppResumeEventArgs(sleepTime), "AppResume");
		}

		public void NotifyAppSleep()
		{
			_end = DateTimeProvider.Default.UtcNow;
			var activeTime = ComputeActiveTime();

			_logger.Debug("NotifyAppSleep: activeTime={0}", activeTime);
			_eventManager.HandleEvent(this, new AppSleepEventArgs(activeTime), "AppSleep");
		}

		private long ComputeSleepTime()
		{
			// Returns 0 when no sleep was recorded, or when the sleep stamp is later than the new
			// resume stamp, which would otherwise give a negative duration. Otherwise it returns
			// the gap since the last sleep.
			if(_end == default(DateTime) || _end.CompareTo(_start) > 0)
			{
				_logger.Debug("Sleep was not notified, bad duration");
				return 0;
			}
			return (_start.Ticks - _end.Ticks) / TICKS_PER_MS;
		}

		private long ComputeActiveTime()
		{
			// Returns 0 if neither start nor resume was notified. For example, stamps 2 s apart
			// give 20,000,000 / 10,000 = 2000 ms.
			if(_start == default(DateTime))
			{
				_logger.Debug("Start or resume was not notified, bad duration");
				return 0;
			}

			return (_end.Ticks - _start.Ticks) / TICKS_PER_MS;
		}
	}
}
