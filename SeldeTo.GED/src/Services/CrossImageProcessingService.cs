/*
 * Hands out one process-wide image processing service: Current forces a lazily built instance that
 * CreateService constructs as the Android ImageProcessingService, and Instance turns a null result
 * into a NotImplementedException. Init sets the size and quality limits that Process reads, so it
 * is called on the returned service before Process.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using PCLStorage;

namespace SeldeTo.GED.Services {
    /// <summary>
    /// Provides basic image resizing 
    /// </summary>
    public interface IImageProcessingService {
        void Init(int dpiMax, float jpegCompressionQuality, long maxFileSize, int maxWidth, int maxHeight, string outputFolderPath);
        Task<IFile> Process(IFile srcImageFile);
    }

    /// <summary>
    /// Cross platform implementation
    /// </summary>
    /// <remarks>
    /// http://forums.xamarin.com/discussion/typesecurityexception-cross-platform-reflection
    /// http://stackoverflow.com/questions/24395179/access-constructor-between-two-objects-with-internal-access/24395277#24395277
    /// http://stackoverflow.com/questions/24651696/how-to-access-internal-method-in-a-portable-class
    /// </remarks>
    public static class CrossImageProcessingService {
        /// <summary>
        /// PublicationOnly lets concurrent first callers each run the factory, but only one result
        /// is kept and handed to all of them.
        /// </summary>
        private static readonly Lazy<IImageProcessingService> _filePickerService = new Lazy<IImageProcessingService>(()=>CreateService(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

        /// <summary>
        /// Current singleton instance
        /// </summary>
        public static IImageProcessingService Current {
            get {
                return Instance(_filePickerService);
            }
        }

        public static IImageProcessingService CreateService() {
            return new ImageProcessingService();
        }

        /// <summary>
        /// After the first read the stored instance is reused, so both reads of Value return the
        /// same object.
        /// </summary>
        private static T Instance<T>(Lazy<T> lazy) where T : class {
            if (lazy.Value == null)
                throw NotImplementedInReferenceAssembly();
            return lazy.Value;
        }

        /// <summary>
        /// Only builds the exception; Instance is the one that throws it.
        /// </summary>
        internal static Exception NotImplementedInReferenceAssembly() {
            return new NotImplementedException("This functionality is not implemented in the portable version of this assembly. You should reference the Nuget package from your main application project in order to reference the platform-specific implementation");
        }
    }
}
