/*
 * Turns platform start, resume and sleep notifications into lifecycle events that carry durations
 * in milliseconds, timed with CurrentClock.UtcNow. Start and resume stamp _start, and sleep stamps
 * _end. Resume then reports the time spent asleep, and sleep reports the time spent in the
 * foreground.
 */
using System;
using NormeZo.Time.NodaTime;
using Serilog;

namespace SeldeTo.Core.Services.LifeCycle
{
	public class XFApplicationLifeCycleService : IApplicationLifeCycle, IBareApplicationLifeCycle
	{
		/// <summary>
		/// DateTime ticks are 100 ns, so 10000 ticks make one millisecond.
		/// </summary>
		const long TICKS_PER_MS = 10000L;

		static ILogger Logger = Log.ForContext<XFApplicationLifeCycleService>();

		DateTime _start = default(DateTime);
		DateTime _end = default(DateTime);

		public event Action OnAppStart = delegate {};
		public event Action<long> OnAppResume = delegate {};
		public event Action<long> OnAppSleep = delegate {};

		public XFApplicationLifeCycleService()
		{
		}

		/// <summary>
		/// LastResumeDate and LastStartDate both read _start, so each returns whichever of the two
		/// notifications came last.
		/// </summary>
		public DateTime LastResumeDate { get { return _start; } }
		public DateTime LastStartDate { get { return _start; } }
		public DateTime LastSleepDate { get { return _end; } }

		public void NotifyAppStart() 
		{
			Logger.Debug("NotifyAppStart");
			_start = CurrentClock.UtcNow;
			this.OnAppStart();
		}

		public void NotifyAppResume()
		{
			Logger.Debug("NotifyAppResume");
			_start = CurrentClock.UtcNow;
			// If no sleep was recorded there is no interval, so 0 is reported. Otherwise a sleep
			// followed by a resume 90 s later gives 900000000 ticks / 10000 = 90000 ms.
			if ( _end == default(DateTime) )
			{
				Logger.Debug("sleep was not notified, bad duration");
				this.OnAppResume(0);
			}
			else
			{
				this.OnAppResume( (_start.Ticks-_end.Ticks)/TICKS_PER_MS );
			}
		}

		public void NotifyAppSleep()
		{
			Logger.Debug("NotifyAppSleep");
			_end = CurrentClock.UtcNow;
			if ( _start == default(DateTime) )
			{
				Logger.Debug("Start or Resume was not notified, bad duration");
				this.OnAppSleep(0);
			}
			else
			{
				this.OnAppSleep( (_end.Ticks-_start.Ticks)/TICKS_PER_MS );
			}
		}
	}
}
