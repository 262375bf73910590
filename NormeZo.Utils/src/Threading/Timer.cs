/*
 * Runs a callback after a delay, once, or repeatedly when autoreset is set, until Stop is called.
 * Start loops over WaitAndExecute, which checks the stop flag before and after each wait, so
 * calling Stop during a wait skips the pending callback and ends the loop.
 */
using System;
using System.Threading.Tasks;

namespace NormeZo.Utils.Threading
{
	public class Timer
	{
		bool _stop;
		readonly Action _callback;
		readonly int _interval;
		readonly bool _autoReset;

		public Timer(int millisec, Action callback, bool autoreset = false)
		{
			if (millisec < 0 || millisec > Int32.MaxValue)
			{
				throw new ArgumentOutOfRangeException(nameof(millisec));
			}

			_interval = millisec;
			_callback = callback;
			_autoReset = autoreset;
		}

		public async Task Start()
		{
			do
			{
				await WaitAndExecute(_interval, _callback);
			}
			while (_autoReset && !_stop);
		}

		public void Stop()
		{
			_stop = true;
		}

		async Task WaitAndExecute(int millisec, Action callback)
		{
			if (_stop)
			{
				return;
			}

			await Task.Run(async () => await Task.Delay(millisec));

			if (!_stop)
			{
				callback();
			}
		}
	}
}
