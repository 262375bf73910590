using System;
using System.Threading.Tasks;
using NormeZo.CrossDevice.Threading;

using System.Threading;

using NormeZo.CrossDevice;

namespace NormeZo.CrossDevice
{
	/// <summary>
	/// Static facade that forwards every call to Current, which can be reassigned.
	/// </summary>
	public static class MainThread
	{
		/// <summary>
        /// An id given uniquely to main thread
        /// </summary>
        public static long Id => Current.Id;


        /// <summary>
        /// Runs on the main thread.
        /// </summary>
        /// <param name="action">Action to perform.</param>
        public static void Invoke(Action action) => Current.Invoke(action);

        /// <summary>
        /// Runs on the main thread.
        /// </summary>
        /// <param name="action">Action to perform.</param>
        public static void Invoke(Func<Task> action) => Current.Invoke(action);

        /// <summary>
        /// Runs on the main thread.
        /// </summary>
        /// <param name="action">Action to perform.</param>
        public static Task InvokeAsync(Action action) => Current.InvokeAsync(action);

        /// <summary>
        /// Runs on the main thread.
        /// </summary>
        /// <param name="action">Action to perform.</param>
        public static Task InvokeAsync(Func<Task> action) => Current.InvokeAsync(action);

        /// <summary>
        /// Runs on the main thread.
        /// </summary>
        /// <param name="action">Action to perform.</param>
        public static Task<T> InvokeAsync<T>(Func<Task<T>> action) => Current.InvokeAsync<T>(action);

        /// <summary>
        /// Run the following code asynchronously, and return immediately.
        /// </summary>
        /// <param name="action">Action to run.</param>
        public static void Enqueue(Action action) => Current.Enqueue(action);

        /// <summary>
        /// Run the following code asynchronously, and return immediately.
        /// </summary>
        /// <param name="action">Action to run.</param>
        public static void Enqueue(Func<Task> action) => Current.Enqueue(action);





		#region Service builders

		static IMainThreadService CreateMainThreadService()
		{
			return new MainThreadService();
		}

		#endregion

		#region Services

		/// <summary>
		/// The Lazy is created before Current's initializer runs, because static fields initialize
		/// in textual order. Moving this below Current would pass null to Instance.
		/// </summary>
		static readonly Lazy<IMainThreadService> _mainThreadService = new Lazy<IMainThreadService>(()=>CreateMainThreadService(), LazyThreadSafetyMode.PublicationOnly);

		// Current thread service

		public static IMainThreadService Current { get; set; } = Instance(_mainThreadService);

		#endregion

		/// <summary>
		/// Unlike the CrossDeviceService version, this one never checks for null.
		/// </summary>
		static T Instance<T>(Lazy<T> lazy) where T : class
		{
			return lazy.Value;
		}
	}
}
