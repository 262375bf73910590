/*
 * Keeps track of the popups on screen by mapping each popup to a dynamic view built for it by a
 * factory, and shows, awaits and dismisses them. Show registers the popup and displays its view
 * while holding _mutex, then waits for the popup's ResultTask outside the lock and dismisses it
 * before returning the result cast to T. Dismiss(IPopup) takes _mutex as well. The scans by type
 * and the bulk dismissal hold _popupsMutex and then call Dismiss for each match, so when both
 * locks are held, they are taken in that order. View callbacks tell the popup when it has been
 * displayed and dismissed, and they run the PostHide hook.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Threading;
using NormeZo.CrossDevice;
using NormeZo.LoggerFacade;
using NormeZo.UIComponents.Utils;
using NormeZo.UIComponents.Views.DynamicViews;
using NormeZo.UIComponents.Views.Popups.Internal;
using Xamarin.Forms;

namespace NormeZo.UIComponents.Views.Popups
{
    /// <summary>
    /// Generic Popup manager
    /// </summary>
    public class FormsPopupManager : IFormsPopupManager
    {
        #region Fields

        static readonly ILogger Logger = LoggerFacade.Log.ForContext<FormsPopupManager>();

        /// <summary>
        /// The factory delegate builds the shared manager on DynamicViewAnimatorManager.Default and
        /// goes through the one-argument constructor, so it gets the internal popup view factory.
        /// </summary>
        static DefaultInstanceFactory<IFormsPopupManager> _instanciator =
            new DefaultInstanceFactory<IFormsPopupManager>(() =>
            {
                return new FormsPopupManager(DynamicViews.DynamicViewAnimatorManager.Default);
            });

        readonly IDynamicViewAnimatorManager _dynViewAnimManager = null;

        readonly IDynamicPopupViewFactory _dynPopupViewFactory = null;

        /// <summary>
        /// A popup is a key here from its registration in Show until Dismiss(IPopup) removes it, so
        /// a present key means the popup is shown or being shown.
        /// </summary>
        private readonly Dictionary<IPopup, IDynamicView> _popups = new Dictionary<IPopup, IDynamicView>();

        /// <summary>
        /// Makes registration in Show and removal in Dismiss(IPopup) run one at a time.
        /// </summary>
        private readonly SemaphoreSlim _mutex = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Guards the type scans and DismissAll, and stays held while the nested Dismiss(IPopup)
        /// calls wait on _mutex.
        /// </summary>
        readonly SemaphoreSlim _popupsMutex = new SemaphoreSlim(1, 1);

        #endregion

        public FormsPopupManager(IDynamicViewAnimatorManager dynamicViewAnimatorManager) :
            this(dynamicViewAnimatorManager, new InternalDynamicPopupViewFactory(dynamicViewAnimatorManager))
        {
        }

        public FormsPopupManager(IDynamicViewAnimatorManager dynamicViewAnimatorManager, IDynamicPopupViewFactory dynamicPopupViewFactory)
        {
            _dynViewAnimManager = dynamicViewAnimatorManager;
            _dynPopupViewFactory = dynamicPopupViewFactory;
        }

        #region Singleton

        public static IFormsPopupManager Default => _instanciator.Default;

        #endregion

        /// <summary>
        /// Reads and writes go straight to the animator manager's view manager, and no value is
        /// kept here.
        /// </summary>
        public double ModalOverlayAlpha 
        { 
            get => _dynViewAnimManager.ViewManager.ModalOverlayAlpha; 
            set => _dynViewAnimManager.ViewManager.ModalOverlayAlpha = value; 
        }

        public Action<IPopup, PopupPresentationMode> PreShow { get; set; }

        public Action<IPopup, PopupPresentationMode> PostHide { get; set; }

        public bool DisableIOSAutomaticKeyboardShift { get; set; } = false;

        public Task<T> ShowActionSheet<T>(IPopup popup, bool dismissOnClickOutside = true)
        {
            return Show<T>(popup, PopupPresentationMode.ActionSheet, dismissOnClickOutside);
        }

        public async Task<T> Show<T>(IPopup popup, PopupPresentationMode presentationMode, bool dismissOnClickOutside = false)
        {
            if (popup == null)
                throw new ArgumentNullException(nameof(popup));

            // A popup that is already registered is not shown a second time. The caller joins its
            // existing ResultTask instead. The check is repeated under the lock because another
            // Show can register the popup between here and WaitAsync.
            if (_popups.Keys.Contains(popup))
            {
                var res = await popup.ResultTask;
                return (T)res;
            }

            // Set when the duplicate branch releases _mutex early, so that the finally block
            // doesn't release it again. A second release would push the semaphore past its maximum
            // count of 1.
            bool released = false;
            try
            {
                await _mutex.WaitAsync();

                if (_popups.Keys.Contains(popup))
                {
                    _mutex.Release();
                    released = true;

                    var res = await popup.ResultTask;

                    return (T)res;
                }

                CrossDeviceService.Device.DismissKeyboard();

                PreShow?.Invoke(popup, presentationMode);
                var popupView = _dynPopupViewFactory.CreateDynamicPopup(popup, presentationMode);

                popupView.DisableIOSAutomaticKeyboardShift = DisableIOSAutomaticKeyboardShift;

                popupView.AccessibleFocusView = popup.AccessibleFocusView;

                // The popup is registered before its view is awaited, so a concurrent Show of the
                // same popup takes the join path instead of building a second view.
                _popups.Add(popup, popupView);

                Action onModalOverlayTap = null;
                if (dismissOnClickOutside)
                {
                    // When this is false, no overlay-tap handler is passed, so the outside tap
                    // dismisses nothing from here.
                    onModalOverlayTap = () => HandleOnEndDismiss(popup, presentationMode);
                }

                // The first callback runs when the view finishes its dismissal, the second on an
                // overlay tap, and the third once the view is displayed.
                await popupView.Show(true, false, 
                                     () => HandleOnEndDismiss(popup, presentationMode), 
                                     onModalOverlayTap, 
                                     () => HandleOnDisplayed(popup));
            }
            catch (Exception ex)
            {
                // Failures are logged and rethrown, so the caller does not wait on a result that
                // may never come; a popup registered by this call is unregistered and its view, if
                // already on screen, dismissed first.
                Logger.Error("Can't show popup: Error = {0}", ex.Message);
                // Cleanup runs only if this call still holds _mutex. The entry is removed before
                // the view is dismissed so that the popup is no longer seen as shown.
                if (!released && _popups.TryGetValue(popup, out var shownView))
                {
                    _popups.Remove(popup);
                    await shownView.Dismiss();
                }
                throw;
            }
            finally
            {
                if (!released)
                    _mutex.Release();
            }

            // The result is awaited after _mutex is released, so other popups can be shown or
            // dismissed while this one stays open. If the popup was already dismissed elsewhere,
            // Dismiss returns at once.
            object result = await popup.ResultTask;

            await Dismiss(popup);

            // The cast runs after dismissal. A result of the wrong type throws
            // InvalidCastException, and a null result with a value-type T throws
            // NullReferenceException, but in both cases the popup is already gone.
            return (T)result;
        }

        public Task<T> Show<T>(IPopup popup, bool dismissOnClickOutside = false)
        {
            return Show<T>(popup, PopupPresentationMode.Default, dismissOnClickOutside);
        }

        public async Task<IPopup> GetLastPopupShown()
        {
            try
            {
                await _popupsMutex.WaitAsync();

                // With no popups, the default KeyValuePair has a null Key, so null is returned.
                return _popups.LastOrDefault().Key;
            }
            catch (Exception ex)
            {
                Logger.Error("Can't get last popup shown: Error = {0}", ex.Message);
            }
            finally
            {
                _popupsMutex.Release();
            }

            // This line is reached only after an exception has been logged.
            return null;
        }

        public async Task Dismiss(Type popupType)
        {
            try
            {
                await _popupsMutex.WaitAsync();

                // The keys are copied to an array because Dismiss removes entries, and a
                // Dictionary throws when it is changed during enumeration. The match uses GetType
                // equality, so subclasses of popupType are not dismissed.
                foreach (var popup in _popups.Keys.ToArray())
                {
                    if (popup != null && popup.GetType() == popupType)
                    {
                        await Dismiss(popup);
                    }
                }
            }

            catch (Exception ex)
            {
                Logger.Error("Can't dimiss popups with type {0}: Error = {1}", popupType, ex.Message);
            }

            finally
            {
                _popupsMutex.Release();
            }
        }

        public async Task Dismiss(IPopup popup)
        {
            if (popup == null)
                throw new ArgumentNullException(nameof(popup));

            // An unknown popup returns without taking the lock. The check under the lock covers a
            // removal that races with this one.
            if(!_popups.ContainsKey(popup))
                return;
         
            try
            {
                await _mutex.WaitAsync();

                if (!_popups.ContainsKey(popup))
                    return;

                IDynamicView view = _popups[popup];
                if (view != null)
                {
                    // The view is dismissed before the entry is removed. If view.Dismiss throws,
                    // the popup stays registered, and the error is logged and swallowed.
                    await view.Dismiss();
                }

                _popups.Remove(popup);
            }
            catch (Exception ex)
            {
                Logger.Error("Can't dismiss popup: Error = {0}", ex.Message);
            }
            finally
            {
                _mutex.Release();
            }
        }

        public async Task DismissAll()
        {
            try
            {
                await _popupsMutex.WaitAsync();

                // The keys are copied to an array for the same reason as in Dismiss(Type), since
                // each Dismiss call removes an entry.
                foreach (var popup in _popups.Keys.ToArray())
                {
                    if (popup != null)
                    {
                        await Dismiss(popup);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Can't dismiss all popups: Error = {0}", ex.Message);
            }
            finally
            {
                _popupsMutex.Release();
            }
        }

        /// <summary>
        /// Reads Count without taking either lock.
        /// </summary>
        public bool HasPopupDisplayed()
        {
            return _popups.Count > 0;
        }

        public async Task<bool> HasPopupDisplayed(Type type)
        {
            try
            {
                await _popupsMutex.WaitAsync();

                foreach (var popup in _popups.Keys.ToArray())
                {
                    if (popup != null && popup.GetType() == type)
                        return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Can't check if popup type is displayed: Error = {0}", ex.Message);
            }
            finally
            {
                _popupsMutex.Release();
            }

            return false;
        }

        #region Callbacks

        /// <summary>
        /// The views call this at the end of a dismissal and on an overlay tap. The popup is told
        /// first, and then PostHide runs.
        /// </summary>
        void HandleOnEndDismiss(IPopup popup, PopupPresentationMode presentationMode)
        {
            popup.Dismissed();

            PostHide?.Invoke(popup, presentationMode);
        }

        void HandleOnDisplayed(IPopup popup)
        {
            popup.Displayed();
        }

        #endregion
    }
}
