/*
 * Wraps a Xamarin.Forms INavigation so that each push, pop, insert and remove writes an
 * Information entry to Serilog before being forwarded unchanged to the wrapped instance. The
 * wrapped navigation is supplied by InitializeWithForms after construction, so that call must come
 * before any other member is used, since every forwarding member dereferences it. Task-returning
 * methods hand back the wrapped task without awaiting it, so its completion and exceptions reach
 * the caller as the underlying navigation produces them. The two stack properties forward with no
 * logging.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SeldeTo.Core.Services.Navigation;
using Serilog;
using Xamarin.Forms;

namespace SeldeTo.Core.Services.Navigation.Impl {
    public class PeNavigation : IPeNavigation, INavigation {
        /// <summary>
        /// Log.ForContext reads the static Serilog logger when the instance is created, so
        /// Log.Logger must be configured before construction for these entries to reach its sinks.
        /// </summary>
        private Serilog.ILogger Logger = Log.ForContext<PeNavigation> ();
        private INavigation _baseNavigation;

        public PeNavigation () {
        }

        /// <summary>
        /// Stores the target for all forwarding; calling it again redirects later calls to the new
        /// instance.
        /// </summary>
        public void InitializeWithForms (INavigation navigation) {
            _baseNavigation = navigation;
        }

        #region INavigation implementation

        public void InsertPageBefore (Page page, Page before) {
            // The {0} and {1} placeholders are positional Serilog properties, and pages are
            // rendered through their ToString.
            Logger.Information ("PeNavigation->InsertPageBefore : page={0}, before={1}", page, before);
            _baseNavigation.InsertPageBefore (page, before);
        }

        public Task<Page> PopAsync () {
            Logger.Information ("PeNavigation->PopAsync : no parameter");
            return _baseNavigation.PopAsync ();
        }

        public Task<Page> PopAsync (bool animated) {
            Logger.Information ("PeNavigation->PopAsync : animated={0}", animated);
            return _baseNavigation.PopAsync (animated);
        }

        public Task<Page> PopModalAsync () {
            Logger.Information ("PeNavigation->PopModalAsync : no parameter");
            return _baseNavigation.PopModalAsync ();
        }

        public Task<Page> PopModalAsync (bool animated) {
            Logger.Information ("PeNavigation->PopModalAsync : animated={0}", animated);
            return _baseNavigation.PopModalAsync (animated);
        }

        public Task PopToRootAsync () {
            Logger.Information ("PeNavigation->PopToRootAsync : no parameter");
            return _baseNavigation.PopToRootAsync ();
        }

        public Task PopToRootAsync (bool animated) {
            Logger.Information ("PeNavigation->PopToRootAsync : animated={0}", animated);
            return _baseNavigation.PopToRootAsync (animated);
        }

        public Task PushAsync (Page page) {
            Logger.Information ("PeNavigation->PushAsync : page={0}", page);
            return _baseNavigation.PushAsync (page);
        }

        public Task PushAsync (Page page, bool animated) {
            Logger.Information ("PeNavigation->PushAsync : page={0}, animated={1}", page, animated);
            return _baseNavigation.PushAsync (page, animated);
        }

        public Task PushModalAsync (Page page) {
            Logger.Information ("PeNavigation->PushModalAsync : page={0}", page);
            return _baseNavigation.PushModalAsync (page);
        }

        public Task PushModalAsync (Page page, bool animated) {
            Logger.Information ("PeNavigation->PushModalAsync : page={0}, animated={1}", page, animated);
            return _baseNavigation.PushModalAsync (page, animated);
        }

        public void RemovePage (Page page) {
            Logger.Information ("PeNavigation->RemovePage : page={0}", page);
            _baseNavigation.RemovePage (page);
        }

        /// <summary>
        /// Read from the wrapped navigation on each access, with no logging.
        /// </summary>
        public IReadOnlyList<Page> ModalStack {
            get {
                return _baseNavigation.ModalStack;
            }
        }

        public IReadOnlyList<Page> NavigationStack {
            get {
                return _baseNavigation.NavigationStack;
            }
        }

        #endregion
    }
}
