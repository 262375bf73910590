// Stand-in for the Android main thread and its Looper: one thread that runs the work posted to it, in
// order, as the phone's UI thread; it is the SynchronizationContext there, so awaits on it come back to it.
// It counts the work still queued and when the last ran, so the phone can tell when the app has settled.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;

namespace StandIn.Phone
{
	sealed class UiLoop : SynchronizationContext
	{
		readonly BlockingCollection<(SendOrPostCallback Work, object State)> _queue = new BlockingCollection<(SendOrPostCallback, object)>();
		readonly Stopwatch _clock = Stopwatch.StartNew();
		readonly Thread _thread;
		int _pending;
		long _lastRun;

		/// <summary>
		/// An exception thrown by posted work (an async void handler's among them), on the loop thread.
		/// </summary>
		public event Action<Exception> Error;

		public UiLoop()
		{
			_thread = new Thread(Run) { IsBackground = true, Name = "main" };
			_thread.Start();
		}

		public bool IsOnLoopThread => Thread.CurrentThread == _thread;

		public bool IsIdle => Volatile.Read(ref _pending) == 0;

		public TimeSpan SinceLastRun => TimeSpan.FromMilliseconds(_clock.ElapsedMilliseconds - Interlocked.Read(ref _lastRun));

		void Run()
		{
			SetSynchronizationContext(this);
			foreach (var (work, state) in _queue.GetConsumingEnumerable())
			{
				try
				{
					work(state);
				}
				catch (Exception e)
				{
					Error?.Invoke(e);
				}
				finally
				{
					Interlocked.Exchange(ref _lastRun, _clock.ElapsedMilliseconds);
					Interlocked.Decrement(ref _pending);
				}
			}
		}

		/// <summary>
		/// Work posted after the loop has stopped is dropped (a late timer of a closed app).
		/// </summary>
		public override void Post(SendOrPostCallback d, object state)
		{
			Interlocked.Increment(ref _pending);
			try
			{
				_queue.Add((d, state));
			}
			catch (InvalidOperationException)
			{
				Interlocked.Decrement(ref _pending);
			}
		}

		public override void Send(SendOrPostCallback d, object state) => Invoke(() => { d(state); return 0; });

		/// <summary>
		/// Runs the function on the loop thread and waits for its result; its exception is thrown here.
		/// </summary>
		public T Invoke<T>(Func<T> function)
		{
			if (IsOnLoopThread)
				return function();
			if (_queue.IsAddingCompleted)
				throw new InvalidOperationException("The phone is off.");
			using (var done = new ManualResetEventSlim())
			{
				T result = default(T);
				Exception error = null;
				Post(_ =>
				{
					try { result = function(); }
					catch (Exception e) { error = e; }
					finally { done.Set(); }
				}, null);
				done.Wait();
				if (error != null)
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
				return result;
			}
		}

		public void Invoke(Action action) => Invoke(() => { action(); return 0; });

		public override SynchronizationContext CreateCopy() => this;

		public void Stop() => _queue.CompleteAdding();
	}
}
