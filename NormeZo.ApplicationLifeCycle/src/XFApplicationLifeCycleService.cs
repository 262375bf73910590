/*
 * Records UTC timestamps for start, resume and sleep notifications and raises events carrying the
 * milliseconds elapsed between them. Start and resume share one timestamp, so LastStartDate and
 * LastResumeDate always match. A sleep reports the time since the latest start or resume, and a
 * resume reports the time since the latest sleep.
 */
using System;
using NormeZo.LoggerFacade;
using NormeZo.Utils;

namespace NormeZo.Application.LifeCycle
{
	public class XFApplicationLifeCycleService : IBareApplicationLifeCycle, IApplicationLifeCycleController
	{
		private static readonly ILogger logger = Log.ForContext<XFApplicationLifeCycleService>();


		/// <summary>
		/// DateTime ticks are 100 ns each, so 10,000 ticks make one millisecond.
		/// </summary>
		private const long TICKS_PER_MS = 10 * 1000;

		public event Action<System.EventArgs> OnAppStart = evt => { };

		public event Action<long, System.EventArgs> OnAppResume = (t, evt) => { };

		public event Action<long> OnAppSleep = t => { };

		private DateTime _start;
		public DateTime LastResumeDate { get { return _start; } }
		public DateTime LastStartDate { get { return _start; } }

		private DateTime _end;
		public DateTime LastSleepDate { get { return _end; } }

		public virtual void NotifyAppStart(EventArgs evt = null)
		{
			logger.Debug("NotifyAppStart");
			_start = DateTimeProvider.Default.UtcNow;
			OnAppStart(evt);
		}

		public virtual void NotifyAppResume(EventArgs evt = null)
		{
			logger.Debug("NotifyAppResume");
			_start = DateTimeProvider.Default.UtcNow;


			if(_end == default(DateTime))
			{
				logger.Debug("sleep was not notified, bad duration");
				OnAppResume(0, evt);
				return;
			}

			// For example, two stamps 5 s apart differ by 50,000,000 ticks, which gives 5000 ms.
			// Integer division drops any partial millisecond.
			OnAppResume((_start.Ticks - _end.Ticks) / TICKS_PER_MS, evt);
		}

		public virtual void NotifyAppSleep()
		{
			logger.Debug("NotifyAppSleep");

			_end = DateTimeProvider.Default.UtcNow;

			if(_start == default(DateTime))
			{
				logger.Debug("Start or Resume was not notified, bad duration");
				OnAppSleep(0);
				return;
			}

			OnAppSleep((_end.Ticks - _start.Ticks) / TICKS_PER_MS);
		}
	}
}
