/*
 * Wraps another lifecycle source and re-raises its events twice. Every event goes to the
 * Unfiltered events. Resume and sleep reach the plain events only when the reported duration meets
 * a minimum. The constructor subscribes to the wrapped source, and Dispose detaches.
 */
using System;

namespace NormeZo.Application.LifeCycle
{
	public class TimeFilteredApplicationLifeCycleService : IFilteredApplicationLifeCycle, IDisposable
	{
		private readonly IApplicationLifeCycle _baseService;

		public TimeFilteredApplicationLifeCycleService(IApplicationLifeCycle baseService)
		{
			_baseService = baseService;

			_baseService.OnAppStart += HandleOnAppStart;
			_baseService.OnAppSleep += HandleOnAppSleep;
			_baseService.OnAppResume += HandleOnAppResume;
		}

		public event Action<EventArgs> OnAppStart = evt => { };

		public event Action<long, EventArgs> OnAppResume = (t, evt) => { };

		public event Action<long> OnAppSleep = t => { };

		public event Action<EventArgs> OnAppStartUnfiltered = evt => { };

		public event Action<long, EventArgs> OnAppResumeUnfiltered = (t, evt) => { };

		public event Action<long> OnAppSleepUnfiltered = t => { };

		/// <summary>
		/// Sixty seconds in milliseconds. With this default, a resume after 30000 ms asleep reaches
		/// only OnAppResumeUnfiltered, while one after 60000 ms also reaches OnAppResume.
		/// </summary>
		public const long DEFAULT_MIN_TIME_TO_RESUME = 60*1000;

		/// <summary>
		/// Defaults to zero, so any non-negative active time passes the sleep filter.
		/// </summary>
		public long MinTimeToSleep { get; set; }

		public long MinTimeToResume { get; set; } = DEFAULT_MIN_TIME_TO_RESUME;

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		protected virtual void Dispose(bool disposing)
		{
			_baseService.OnAppStart -= HandleOnAppStart;
			_baseService.OnAppSleep -= HandleOnAppSleep;
			_baseService.OnAppResume -= HandleOnAppResume;
		}

		private void HandleOnAppResume(long dt, EventArgs evt)
		{
			OnAppResumeUnfiltered(dt, evt);
			if(dt >= MinTimeToResume)
			{
				OnAppResume(dt, evt);
			}
		}

		private void HandleOnAppSleep(long dt)
		{
			OnAppSleepUnfiltered(dt);
			if(dt >= MinTimeToSleep)
			{
				OnAppSleep(dt);
			}
		}

		private void HandleOnAppStart(EventArgs evt)
		{
			OnAppStartUnfiltered(evt);
			OnAppStart(evt);
		}
	}
}
