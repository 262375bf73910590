/*
 * Static entry point that creates the toast, loading-indicator and dialog services on first access
 * and returns the same instance afterwards. Each Lazy uses PublicationOnly, so concurrent first
 * callers may each run the factory, but only one result is stored and every later read sees it. A
 * factory that throws is not cached and is retried on the next access.
 */
using System;
using NormeZo.Dialogs.Loading;
using NormeZo.Dialogs.Toast;

namespace NormeZo.Dialogs
{
    public static class CrossDialogs
    {
        static Lazy<IToastService> _toastService = new Lazy<IToastService>(() => CreateToastService(), System.Threading.LazyThreadSafetyMode.PublicationOnly);
        static Lazy<ILoadingIndicator> _loadingIndicatorService = new Lazy<ILoadingIndicator>(() => CreateLoadingIndicator(), System.Threading.LazyThreadSafetyMode.PublicationOnly);
        static Lazy<IDialogService> _dialogService = new Lazy<IDialogService>(() => CreateDialogService(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

        public static IToastService Toasts
        {
            get { return Instance(_toastService); }
        }

        public static ILoadingIndicator LoadingIndicators
        {
            get { return Instance(_loadingIndicatorService); }
        }

        public static IDialogService Dialogs
        {
            get { return Instance(_dialogService); }
        }

        private static IToastService CreateToastService()
        {
            return new ToastService();
        }

        private static ILoadingIndicator CreateLoadingIndicator()
        {
            return new LoadingIndicator();
        }

        private static IDialogService CreateDialogService()
        {
            return new DialogService();
        }
        
        /// <summary>
        /// Turns a null service into the NotImplementedException built by
        /// NotImplementedInReferenceAssembly instead of returning null to callers.
        /// </summary>
        private static T Instance<T>(Lazy<T> lazy) where T : class
        {
            var instance = lazy.Value;
            if (instance == null) throw NotImplementedInReferenceAssembly();
            return instance;
        }

        /// <summary>
        /// Returned, not thrown, so callers write throw themselves and the compiler sees the branch
        /// end.
        /// </summary>
        internal static Exception NotImplementedInReferenceAssembly()
        {
            return new NotImplementedException("This functionality is not implemented in the portable version of this assembly. You should reference the Nuget package from your main application project in order to reference the plateform-specific implementation");
        }
    }
}
