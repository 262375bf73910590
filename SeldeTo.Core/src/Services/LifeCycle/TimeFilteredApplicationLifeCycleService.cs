/*
 * Sits between a raw lifecycle source and its listeners and re-raises each start, sleep and resume
 * event twice. The Unfiltered events always fire first; the plain events then fire only when the
 * reported duration reaches a threshold. Resume needs at least MinTimeToResume, which defaults to
 * one minute. Sleep needs MinTimeToSleep, which defaults to 0. Start is never filtered. Dispose
 * detaches these handlers from the base source.
 */
using System;

namespace SeldeTo.Core.Services.LifeCycle
{
	/// <summary>
	/// Wrapps the IApplicationLifeCycle Events with a time filter
	/// </summary>
	public class TimeFilteredApplicationLifeCycleService : IFilteredApplicationLifeCycle
	{
		public const long DEFAULT_MIN_TIME_TO_RESUME = 60000L; //min time is 1min

		private IApplicationLifeCycle _baseService;

		public TimeFilteredApplicationLifeCycleService(IApplicationLifeCycle baseService)
		{
			this._baseService = baseService;

			this._baseService.OnAppStart += HandleOnAppStart;
			this._baseService.OnAppSleep += HandleOnAppSleep;
			this._baseService.OnAppResume += HandleOnAppResume;
		}

		public long MinTimeToResume { get; set; } = DEFAULT_MIN_TIME_TO_RESUME;
		public long MinTimeToSleep { get; set; }

		// implements IApplicationLifeCycle

		public event Action OnAppStart = delegate {};
		/// <summary>
		/// Each event starts with an empty delegate, so the handlers below can call Invoke with no
		/// null check.
		/// </summary>
		public event Action<long> OnAppResume = delegate {};
		public event Action<long> OnAppSleep = delegate {};

		// implements IFilteredApplicationLifeCycle

		public event Action OnAppStartUnfiltered = delegate { };
		public event Action<long> OnAppResumeUnfiltered = delegate { };
		public event Action<long> OnAppSleepUnfiltered = delegate { };

		// Dispose

		public void Dispose()
		{
			this._baseService.OnAppStart -= HandleOnAppStart;
			this._baseService.OnAppSleep -= HandleOnAppSleep;
			this._baseService.OnAppResume -= HandleOnAppResume;
		}

		// internals

		void HandleOnAppResume (long dt)
		{
			this.OnAppResumeUnfiltered.Invoke(dt);

			// For example, a resume after 45000 ms reaches only OnAppResumeUnfiltered, while a
			// resume after 60000 ms or more reaches both events.
			if (dt >= this.MinTimeToResume)
			{
				this.OnAppResume.Invoke(dt);
			}
		}

		private void HandleOnAppSleep(long dt)
		{
			this.OnAppSleepUnfiltered.Invoke(dt);

			if (dt >= this.MinTimeToSleep)
			{
				this.OnAppSleep.Invoke(dt);
			}
		}

		private void HandleOnAppStart()
		{
			this.OnAppStartUnfiltered.Invoke();
			this.OnAppStart.Invoke();
		}
	}
}
