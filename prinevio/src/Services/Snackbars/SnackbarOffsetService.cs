/*
 * Keeps the floating snackbar's vertical offset in step with a bottom element on the current page.
 * Register files an element under the type of its parent page, or as one pending registration that
 * the next incoming page claims, and watches its visibility, height and opacity. Between
 * PageChanging and PageChanged, offsets are only recorded. PageChanged then applies the recorded
 * value, or the bottom screen inset when none was requested. Elements are held by weak references,
 * and dead entries are pruned on each page change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using NormeZo.CrossDevice;
using NormeZo.Forms.Extras.Navigations;
using NormeZo.UIComponents.Views.Snackbars.Views;
using Xamarin.Forms;

namespace prinevio.Sources.Services.Snackbars
{
    public class SnackbarOffsetService : ISnackbarOffsetService, IDisposable
    {
        private readonly IFloatingSnackbarDynamicViewProvider _snackbarViewProvider;
        private readonly INavigationService _navigationService;

        /// <summary>
        /// True between PageChanging and PageChanged, and any SetOffset call in that window only
        /// records a request.
        /// </summary>
        private bool _pageChanging;
        private bool _offsetRequested;
        private double _offsetRequest;

        /// <summary>
        /// Holds only the last element registered without a parent page, and a second such Register
        /// replaces it.
        /// </summary>
        private WeakReference _pendingRegistration;
        /// <summary>
        /// Holds one element per page type; registering another element on a page of the same type
        /// replaces the entry and unhooks the old element.
        /// </summary>
        private readonly Dictionary<Type, WeakReference> _registry;

        private bool _disposed;

        public SnackbarOffsetService(IFloatingSnackbarDynamicViewProvider snackbarViewProvider, INavigationService navigationService)
        {
            _snackbarViewProvider = snackbarViewProvider;
            _navigationService = navigationService;

            _navigationService.PageChanging += HandleOnPageChanging;
            _navigationService.PageChanged += HandleOnPageChanged;

            _registry = new Dictionary<Type, WeakReference>();
        }

        /// <summary>
        /// This is the bottom inset of the screen's safe area, used when no element supplies an
        /// offset.
        /// </summary>
        public double DefaultOffset => CrossDeviceService.ScreenArea.GetScreenAreaInsets().Bottom;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing && _navigationService != null)
                {
                    //Make sure event handlers are not left open
                    _navigationService.PageChanging -= HandleOnPageChanging;
                    _navigationService.PageChanged -= HandleOnPageChanged;
                }

                _disposed = true;
            }
        }

        public void Register(VisualElement visualElement)
        {
            Page parentPage = GetParentPage(visualElement);

            var weakReference = new WeakReference(visualElement);

            if (parentPage != null)
            {
                UpdateRegistry(parentPage.GetType(), weakReference);
            }
            else
            {
                _pendingRegistration = weakReference;
            }

            ((BindableObject)visualElement).PropertyChanged += HandleOnPropertyChanged;
        }

        public void SetOffset(VisualElement visualElement)
        {
            // Elements that are hidden, not laid out (height 0) or partly transparent are ignored,
            // which leaves the current offset unchanged. An ISnackbarOffsetProvider supplies its
            // own offset; otherwise the element's height is used.
            if (visualElement != null && visualElement.IsVisible && visualElement.Height > 0 && visualElement.Opacity >= 1)
            {
                double offset = visualElement is ISnackbarOffsetProvider soprovider ? soprovider.GetOffset() : visualElement.Height;
                SetOffset(offset);
            }
        }

        public void SetOffset(double offset)
        {
            if (_pageChanging)
            {
                RequestOffset(offset);
                return;
            }

            // Stored on the provider even when no snackbar view exists yet.
            _snackbarViewProvider.OffsetY = offset;

            if (_snackbarViewProvider.SnackbarDynamicView != null)
            {
                _snackbarViewProvider.SnackbarDynamicView.OffsetY = offset;
            }
        }

        public void ResetOffset()
        {
            SetOffset(DefaultOffset);
        }

        void RequestOffset(VisualElement visualElement)
        {
            if (visualElement != null && visualElement.IsVisible && visualElement.Height > 0 && visualElement.Opacity >= 1)
            {
                double offset = visualElement is ISnackbarOffsetProvider soprovider ? soprovider.GetOffset() : visualElement.Height;
                RequestOffset(offset);
            }
        }

        void RequestOffset(double offset)
        {
            _offsetRequested = true;
            _offsetRequest = offset;
        }

        void HandleOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(VisualElement.IsVisible)) ||
                e.PropertyName.Equals(nameof(VisualElement.Height)) ||
                e.PropertyName.Equals(nameof(VisualElement.Opacity)))
            {
                SetOffset((VisualElement)sender);
            }
        }

        void HandleOnPageChanging(NavigationChangeEventArgs args)
        {
            _pageChanging = true;
            // Cleared first so that a request left from the previous page cannot be applied to
            // this one.
            _offsetRequested = false;

            if (_pendingRegistration != null)
            {
                // The pending element is bound to the incoming page's type because it had no
                // parent page when it was registered.
                UpdateRegistry(args.NewPage.GetType(), _pendingRegistration);
            }

            CleanRegistry();
            CleanPendingRegistration();

            var key = args.NewPage.GetType();

            // Null when nothing is registered for this page type or its element was collected. In
            // that case RequestOffset records nothing and PageChanged falls back to DefaultOffset.
            VisualElement visualElement = GetFromRegistry(key);

            RequestOffset(visualElement);
        }

        void HandleOnPageChanged(NavigationChangeEventArgs args)
        {
            _pageChanging = false;

            if (_offsetRequested)
            {
                SetOffset(_offsetRequest);
            }
            else
            {
                ResetOffset();
            }
        }

        void UpdateRegistry(Type key, WeakReference value)
        {
            if (_registry.ContainsKey(key))
            {
                // A collected element needs no unhooking, so only a live one is detached from
                // HandleOnPropertyChanged before its entry is replaced.
                if (_registry[key].IsAlive)
                {
                    ((BindableObject)(_registry[key].Target as VisualElement)).PropertyChanged -= HandleOnPropertyChanged;
                }

                _registry.Remove(key);
            }

            _registry.Add(key, value);
        }

        VisualElement GetFromRegistry(Type key)
        {
            if (_registry.ContainsKey(key))
            {
                WeakReference reference = _registry[key];
                return (VisualElement)reference.Target;
            }

            return null;
        }

        void CleanRegistry()
        {
            var keysToRemove = new List<Type>();

            foreach (KeyValuePair<Type, WeakReference> item in _registry)
            {
                if (!item.Value.IsAlive)
                {
                    keysToRemove.Add(item.Key);
                }
            }

            // Removal happens after the loop because a Dictionary cannot be changed while it is
            // being enumerated.
            keysToRemove.ForEach(key => _registry.Remove(key));
        }

        void CleanPendingRegistration()
        {
            _pendingRegistration = null;
        }

        /// <summary>
        /// Walks Parent links upward until it finds a Page, and returns null for a null element or
        /// one not attached under a page.
        /// </summary>
        Page GetParentPage(Element element)
        {
            if (element is Page page)
            {
                return page;
            }

            if (element?.Parent == null)
            {
                return null;
            }

            return GetParentPage(element.Parent);
        }
    }
}
