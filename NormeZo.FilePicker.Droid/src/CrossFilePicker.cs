/*
 * Hands out one shared IFilePickerService, built on the first read of Current by whatever
 * FilePickerServiceFactory holds, a new FilePickerService by default.
 */
using System;
using System.Threading;
using PCLStorage;
using Android.Content;
using Android.App;
using NormeZo.FilePicker.Internal;
using Java.IO;
using NormeZo.FilePicker.Extension;
using System.Linq;

namespace NormeZo.FilePicker {
	public static class CrossFilePicker {
		public static IFilePickerService Current {
			get {
				return Instance(_filePickerService);
			}
		}

		/// <summary>
		/// Set this before the first read of Current; once the Lazy holds a value, later changes to
		/// the factory have no effect.
		/// </summary>
		public static Func<IFilePickerService> FilePickerServiceFactory { private get; set; } = CreateFilePickerService;

		private static IFilePickerService CreateFilePickerService() {
			return new FilePickerService();
		}

		/// <summary>
		/// With PublicationOnly, threads racing on the first read may each call the factory, but
		/// only one result is kept and returned to all of them.
		/// </summary>
		static readonly Lazy<IFilePickerService> _filePickerService = new Lazy<IFilePickerService>(() => FilePickerServiceFactory(), LazyThreadSafetyMode.PublicationOnly);

		static T Instance<T>(Lazy<T> lazy) where T : class {
			var service = lazy.Value;
			// A null from the factory is cached like any other value, so every read of Current
			// then throws.
			if (service == null)
				throw NotImplementedInReferenceAssembly();
			return service;
		}

		internal static Exception NotImplementedInReferenceAssembly() {
			return new NotImplementedException("This functionality is not implemented in the portable version of this assembly. You should reference the Nuget package from your main application project in order to reference the platform-specific implementation");
		}

	}
}
